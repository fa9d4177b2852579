/*
 * Text box that adds the ES_NUMBER window style when its handle is created, so the native control
 * accepts only digit keystrokes.
 */
using System.Windows.Forms;

namespace CloudUploaderBase {
    public class NumericTextBox :  TextBox  {
        private const int ES_NUMBER = 8192;
		 

        protected override CreateParams CreateParams  {
            get  {
                CreateParams cp = base.CreateParams;
                cp.Style |= ES_NUMBER;
                return cp;
            }
        }
    }
}
