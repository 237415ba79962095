using System;
using System.Collections;
using System.Xml;

// Does the calling program's part: asks which namespaces of each XML file named on the
// command line to process, prints them, and keeps the choice for the next file's dialog.
class Example
{
  [STAThread]
  static void Main(String[] args)
  {
    // Starts empty, so the first file's dialog prechecks nothing.
    UserNamespaceStore.UserNamespaces = new Hashtable();
    foreach (String file in args)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(file);
      ArrayList docnamespaces = new ArrayList();
      // "*" matches every element; unqualified ones have an empty URI and are skipped, and each
      // namespace is listed once.
      foreach (XmlElement element in doc.GetElementsByTagName("*"))
        if (element.NamespaceURI != "" && !docnamespaces.Contains(element.NamespaceURI))
          docnamespaces.Add(element.NamespaceURI);

      Hashtable userns =
        new NamespaceForm(UserNamespaceStore.UserNamespaces, docnamespaces).getns();
      foreach (String ns in userns.Keys)
        Console.WriteLine(ns);
      // A cancelled dialog returns an empty table, which also clears the prechecks for later
      // files.
      UserNamespaceStore.UserNamespaces = userns;
    }
  }
}
