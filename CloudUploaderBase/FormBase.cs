/*
 * A base form that hides its icon and taskbar entry. When a resource has been set before the form
 * loads, it replaces the form's title and every control's text with strings looked up by each
 * control's Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CloudUploaderBase
{
	public class FormBase : System.Windows.Forms.Form
	{
		private ResourceBase _resource;
		
		public FormBase()
		{
			ShowIcon = false;
			ShowInTaskbar = false;
		}
		
		public void SetResource(ResourceBase resource)
		{
			_resource = resource;
		}
		
		private void TranslateControls()
		{
			foreach(Control control in Controls)
			{				
				control.Text = _resource.GetString(control.Name);
				TranslateControl(control);
			}
		}
		
		private void TranslateControl(Control control)
		{
			foreach(Control childControl in control.Controls)
			{
				childControl.Text = _resource.GetString(childControl.Name);
				TranslateControl(childControl);
			}	
		}
		
		/// <summary>
		/// Translation runs before base.OnLoad so Load handlers already see translated text.
		/// </summary>
		protected override void OnLoad (EventArgs e)
		{
			if(_resource!=null)
			{
				Text = _resource.GetString(Name);
				TranslateControls();
			}
			
			base.OnLoad (e);
		}
		
		/// <summary>
		/// Falls back to returning the id itself when no resource is set.
		/// </summary>
		public string GetString(string sID)
		{
			if(_resource!=null)
				return _resource.GetString(sID);
			else
				return sID;
		}
		
		#region Windows Forms Designer generated code

		#endregion
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormBase
			// 
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "FormBase";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
