/*
 * Reads and writes INI-style text files of bracketed sections holding key = value lines, kept in
 * memory as a list of sections. Load replaces the in-memory sections from a file and Save writes
 * them back. The typed getters and setters all work on the one section named by SetDefaultSection,
 * "General" unless changed, and section names and keys match without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace CloudUploaderBase
{
	public class KeyValue
	{
		public string Key;
		public string Value;
	}
	
	public class Section
	{
		public string Name;
		public List<KeyValue> KeyValues;
		
		public Section()
		{
			KeyValues = new List<KeyValue>();
		}
		
		/// <summary>
		/// Returns the first entry whose key matches ignoring case, or null; later duplicates are
		/// never found.
		/// </summary>
		public KeyValue FindKeyValue(string key)
		{
			foreach(KeyValue keyValue in KeyValues)
			{
				if(keyValue.Key.ToUpper().CompareTo(key.ToUpper())==0)
				{
					return keyValue;
				}
			}
			return null;
		}
	}
	
	public class ScriptIO
	{	
		public bool Load(string filePath)
		{
			// A missing or unreadable file returns false and leaves the sections already held
			// untouched.
			if(!System.IO.File.Exists(filePath))
			{
				return false;
			}
			
			string content;
			try
			{
				StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8);
                content = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
            	return false;
            }
			
            _Sections.Clear();
			// Splitting on newline and trimming each line also strips a trailing carriage return,
			// so both line-ending styles parse.
			string[] lines = content.Split('\n');
			Section section = null;
			for(int i=0; i < lines.GetLength(0); i++)
			{
				string line = lines[i].Trim();
				if(line.StartsWith("[") && line.EndsWith("]"))
				{
					//a new section
					if(section != null)
					{
						// A section is stored only when the next header or the end of the file
						// closes it; a repeated header adds a second section, and lookups find the
						// first.
						_Sections.Add(section);
					}
					section = new Section();
					string sectionName = line.Substring(1, line.Length-2);
					section.Name = sectionName.Trim();
				}
				else
				{
					// Lines without "=", lines starting with it and pairs before the first header
					// are skipped. The value is the rest of the line after the first "=": for
					// "Port = 21", index is 5, the key is "Port " and the value " 21", trimmed to
					// "Port" and "21".
					int index = line.IndexOf("=");
					if (index > 0 && section != null)
					{
						KeyValue keyValue = new KeyValue();
						string key = line.Substring(0, index);
						string value = line.Substring(index+1, line.Length-1-key.Length);
						keyValue.Key = key.Trim();
						keyValue.Value = value.Trim();
						section.KeyValues.Add(keyValue);
					}
				}
			}
			
			if(section != null)
			{
				_Sections.Add(section);
			}
			
			return true;
		}
		
		public void SetDefaultSection(string section)
		{
			_DefaultSection = section;
		}
		
		public void SetStringValue(string key, string value)
		{
			// Creates the default section if it is absent; an existing key keeps its original
			// spelling and only its value changes. Keys and values are trimmed, so surrounding
			// spaces do not survive.
			Section section = FindSection(_DefaultSection);
			if(section==null)
			{
				section = new Section();
				section.Name = _DefaultSection;
				KeyValue keyValue = new KeyValue();
				keyValue.Key = key.Trim();
				keyValue.Value = value.Trim();
				section.KeyValues.Add(keyValue);
				_Sections.Add(section);
				return;
			}
			
			KeyValue foundKeyValue = section.FindKeyValue(key);
			if(foundKeyValue==null)
			{
				foundKeyValue = new KeyValue();
				foundKeyValue.Key = key.Trim();
				foundKeyValue.Value = value.Trim();
				section.KeyValues.Add(foundKeyValue);
				return;
			}
			else
			{
				foundKeyValue.Value = value.Trim();
			}
		}
		
		public string GetStringValue(string key)
		{
			Section section = FindSection(_DefaultSection);
			if(section==null)
			{
				return "";
			}
			
			KeyValue foundKeyValue = section.FindKeyValue(key);
			if(foundKeyValue==null)
			{
				return "";
			}
			
			return foundKeyValue.Value;
		}
		
		public void SetIntValue(string key, int value)
		{
			string svalue = value.ToString();
			SetStringValue(key, svalue);
		}
		
		public int GetIntValue(string key)
		{
			string svalue = GetStringValue(key);
			// A missing key gives an empty string, which int.Parse rejects with a FormatException.
			return int.Parse(svalue);
		}
		
		public void SetInt64Value(string key, long value)
		{
			string svalue = value.ToString();
			SetStringValue(key, svalue);
		}
		
		public long GetInt64Value(string key)
		{
			string svalue = GetStringValue(key);
			return long.Parse(svalue);
		}
		
		public void SetBoolValue(string key, bool value)
		{
			string svalue = "";
			if(value)
			{
				svalue = "1";
			}
			else
			{
				svalue = "0";
			}
			SetStringValue(key, svalue);
		}
		
		public bool GetBoolValue(string key)
		{
			string svalue = GetStringValue(key);
			// Only "1" or "true" in any case read as true; anything else, including a missing key,
			// reads as false.
			if(svalue.CompareTo("1")==0 || svalue.ToLower().CompareTo("true")==0)
			{
				return true;
			}
			else if(svalue.CompareTo("0")==0 || svalue.ToLower().CompareTo("false")==0)
			{
				return false;
			}
			
			return false;
		}
		
		private Section FindSection(string sectionName)
		{
			foreach(Section section in _Sections)
			{
				if(section.Name.ToUpper().CompareTo(sectionName.ToUpper())==0)
				{
					return section;
				}
			}
			return null;
		}
		public bool Save(string filePath)
		{
			// The old file is deleted first, so the file holds exactly the current sections, each
			// followed by a blank line.
			if(System.IO.File.Exists(filePath))
			{
				System.IO.File.Delete(filePath);
			}
			
			bool bSucceed = true;
			using(FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate))
			{
				StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
				foreach(Section section in _Sections)
				{
					sw.WriteLine("[" + section.Name + "]");
					foreach(KeyValue keyValue in section.KeyValues)
					{
						sw.WriteLine(keyValue.Key + " = " + keyValue.Value);
					}
					sw.WriteLine("");
				}
				// The writer is flushed because it is not disposed itself; its buffered text must
				// reach the stream before the using block closes it.
				sw.Flush();
			}
			
			return bSucceed;
		}
		
		private List<Section> _Sections = new List<Section>();
		private string _DefaultSection = "General";
	}
}
