// Stand-in for SchemaLibraryClass, the COM interop of Office's XML schema library, which
// cannot be had here. The schemas it knows are read from the plain text file that the
// SCHEMALIBRARY environment variable names: one registered schema a line, its namespace
// URI, language id and display name, separated by tabs.
using System;
using System.Collections;
using System.IO;

namespace SchemaLibraryClass
{
  internal interface SchemaLibrary
  {
    void OpenSchema(String ns);
    String get_DisplayName(int lcid);
  }

  internal class SchemaLibraryClass : SchemaLibrary
  {
    private Hashtable m_displaynames = new Hashtable();

    public void OpenSchema(String ns)
    {
      Hashtable displaynames = new Hashtable();
      using (StreamReader reader =
        new StreamReader(Environment.GetEnvironmentVariable("SCHEMALIBRARY")))
      {
        String line;
        while ((line = reader.ReadLine()) != null)
        {
          String[] fields = line.Split(new char[] { '\t' }, 3);
          if (fields.Length == 3 && fields[0].Equals(ns))
            displaynames[Int32.Parse(fields[1])] = fields[2];
        }
      }
      if (displaynames.Count == 0)
        throw new ArgumentException("Schema not registered: " + ns);
      m_displaynames = displaynames;
    }

    public String get_DisplayName(int lcid)
    {
      String displayName = (String)m_displaynames[lcid];
      return displayName == null ? "" : displayName;
    }
  }
}
