/*
 * Drives the namespace dialog through its real event loop: each test builds a form from user and
 * document namespaces, runs a scripted interaction once the form is shown, and checks the table
 * that getns returns. The helpers find buttons by control name and list items by namespace, and
 * Sorted orders the returned keys so that assertions do not depend on hashtable order.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class NamespaceFormTests
{
  static Hashtable Run(Hashtable usernamespaces, String[] docnamespaces, Action<NamespaceForm, CheckedListBox> shown)
  {
    NamespaceForm form = new NamespaceForm(usernamespaces, new ArrayList(docnamespaces));
    // The script runs from the Shown event so that it acts on live controls while getns is still
    // waiting.
    form.Shown += delegate { shown(form, (CheckedListBox)form.Controls["nsBox"]); };
    return form.getns();
  }

  static void Click(Form form, String name)
  {
    ((Button)form.Controls[name]).PerformClick();
  }

  static int IndexOf(CheckedListBox box, String ns)
  {
    for (int i = 0; i < box.Items.Count; i++)
      if (((NamespaceForm.NamespaceItem)box.Items[i]).Namespace == ns)
        return i;
    // With -1 for an unlisted namespace, GetItemChecked in a test throws, so the test fails.
    return -1;
  }

  [Fact]
  public void OkReturnsCheckedNamespacesWithUserNamespacesPrechecked()
  {
    Hashtable user = new Hashtable();
    user.Add("urn:a", null);
    user.Add("urn:x", null);
    Hashtable result = Run(user, new String[] { "urn:a", "urn:b", "urn:c" }, (form, box) =>
    {
      Assert.True(box.GetItemChecked(IndexOf(box, "urn:a")));
      Assert.False(box.GetItemChecked(IndexOf(box, "urn:b")));
      box.SetItemChecked(IndexOf(box, "urn:c"), true);
      Click(form, "ok");
    });
    // urn:x is not in the document, so it is not returned; urn:a comes from the precheck and urn:c
    // from the script.
    Assert.Equal(new String[] { "urn:a", "urn:c" }, Sorted(result));
  }

  [Fact]
  public void OkWithNothingCheckedKeepsDialogOpenAndBoldsPrompt()
  {
    Run(new Hashtable(), new String[] { "urn:a" }, (form, box) =>
    {
      Click(form, "ok");
      Assert.True(form.Visible);
      Assert.True(form.Controls["pleaseselectlabel"].Font.Bold);
      // Cancel is needed here because OK left the dialog open, and getns would not return
      // otherwise.
      Click(form, "cancel");
    });
  }

  [Fact]
  public void SelectAllThenOkReturnsEveryNamespace()
  {
    Hashtable result = Run(new Hashtable(), new String[] { "urn:a", "urn:b" }, (form, box) =>
    {
      Click(form, "selectall");
      Click(form, "ok");
    });
    Assert.Equal(new String[] { "urn:a", "urn:b" }, Sorted(result));
  }

  [Fact]
  public void CancelAndEscReturnNothing()
  {
    Hashtable user = new Hashtable();
    user.Add("urn:a", null);
    Assert.Empty(Run(user, new String[] { "urn:a" }, (form, box) => Click(form, "cancel")));
    // Escape is delivered by invoking the protected OnKeyPress through reflection.
    Assert.Empty(Run(user, new String[] { "urn:a" }, (form, box) =>
      typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(box, new object[] { new KeyPressEventArgs((char)Keys.Escape) })));
  }

  [Fact]
  public void LabelAddsEnglishDisplayNameFromSchemaLibrary()
  {
    String library = Path.GetTempFileName();
    File.WriteAllText(library, "urn:a\t1033\tSchema A\nurn:b\t1036\tSchéma B\n");
    Environment.SetEnvironmentVariable("SCHEMALIBRARY", library);
    ArrayList labels = new ArrayList();
    Run(new Hashtable(), new String[] { "urn:a", "urn:b", "urn:c" }, (form, box) =>
    {
      foreach (object item in box.Items)
        labels.Add(item.ToString());
      Click(form, "cancel");
    });
    Environment.SetEnvironmentVariable("SCHEMALIBRARY", null);
    File.Delete(library);
    // urn:b is registered only under id 1036, and urn:c not at all, so only urn:a gets a display
    // name.
    Assert.Equal(new String[] { "urn:a (Schema A)", "urn:b", "urn:c" }, labels.ToArray());
  }

  static String[] Sorted(Hashtable table)
  {
    String[] keys = new String[table.Count];
    table.Keys.CopyTo(keys, 0);
    Array.Sort(keys);
    return keys;
  }
}
