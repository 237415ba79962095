/*
 * Shows a modal dialog that lists a document's namespaces as checkable, sorted items, pre-checking
 * those in a given user set. getns blocks until the dialog closes and returns m_userns, whose keys
 * are the checked namespaces; an empty table means Cancel or Escape.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

public class NamespaceForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.Button ok;
    private System.Windows.Forms.Label label;
    private System.Windows.Forms.Label pleaseselectlabel;
    private System.Windows.Forms.CheckedListBox nsBox;
    private System.Windows.Forms.Button selectall;
    private System.Windows.Forms.Button cancel;

    /// <summary>
    /// usernamespaces is only probed with Contains, so its values don't matter; m_userns starts
    /// empty, so it stays empty unless OK succeeds.
    /// </summary>
    public NamespaceForm(Hashtable usernamespaces, ArrayList docnamespaces)
    {
      InitializeComponent();
      foreach (String s in docnamespaces)
        nsBox.Items.Add(new NamespaceItem(s), usernamespaces.Contains(s));

      m_userns = new Hashtable();
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }    

    private void InitializeComponent()
    {
		this.ok = new System.Windows.Forms.Button();
		this.label = new System.Windows.Forms.Label();
		this.pleaseselectlabel = new System.Windows.Forms.Label();
		this.nsBox = new System.Windows.Forms.CheckedListBox();
		this.selectall = new System.Windows.Forms.Button();
		this.cancel = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// ok
		// 
		this.ok.Cursor = System.Windows.Forms.Cursors.Default;
		this.ok.Location = new System.Drawing.Point(104, 192);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(72, 24);
		this.ok.TabIndex = 1;
		this.ok.Text = "OK";
		this.ok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Keypress);
		this.ok.Click += new System.EventHandler(this.ok_Click);
		// 
		// label
		// 
		this.label.Location = new System.Drawing.Point(8, 8);
		this.label.Name = "label";
		this.label.Size = new System.Drawing.Size(256, 16);
		this.label.TabIndex = 2;
		this.label.Text = "Multiple namespaces were found in the document.";
		// 
		// pleaseselectlabel
		// 
		this.pleaseselectlabel.Location = new System.Drawing.Point(8, 24);
		this.pleaseselectlabel.Name = "pleaseselectlabel";
		this.pleaseselectlabel.Size = new System.Drawing.Size(248, 16);
		this.pleaseselectlabel.TabIndex = 3;
		this.pleaseselectlabel.Text = "Please select namespace(s) to process:";
		// 
		// nsBox
		// 
		this.nsBox.CheckOnClick = true;
		this.nsBox.HorizontalScrollbar = true;
		this.nsBox.Location = new System.Drawing.Point(8, 48);
		this.nsBox.Name = "nsBox";
		this.nsBox.Size = new System.Drawing.Size(240, 139);
		this.nsBox.Sorted = true;
		this.nsBox.TabIndex = 4;
		this.nsBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Keypress);
		// 
		// selectall
		// 
		this.selectall.Location = new System.Drawing.Point(8, 192);
		this.selectall.Name = "selectall";
		this.selectall.Size = new System.Drawing.Size(64, 24);
		this.selectall.TabIndex = 5;
		this.selectall.Text = "Select All";
		this.selectall.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Keypress);
		this.selectall.Click += new System.EventHandler(this.selectall_Click);
		// 
		// cancel
		// 
		this.cancel.Location = new System.Drawing.Point(176, 192);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(72, 24);
		this.cancel.TabIndex = 6;
		this.cancel.Text = "Cancel";
		this.cancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Keypress);
		this.cancel.Click += new System.EventHandler(this.cancel_Click);
		// 
		// NamespaceForm
		// 
		this.AcceptButton = this.ok;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(258, 223);
		this.ControlBox = false;
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.selectall);
		this.Controls.Add(this.nsBox);
		this.Controls.Add(this.pleaseselectlabel);
		this.Controls.Add(this.label);
		this.Controls.Add(this.ok);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "NamespaceForm";
		this.ShowInTaskbar = false;
		this.Text = "Select Namespaces";
		this.ResumeLayout(false);

	  }
    
    public class NamespaceItem
    {
      private String m_displayname;
      private String m_namespace;

      public NamespaceItem(String ns)
      {
        m_displayname = m_namespace = ns;
        // Any failure to open the schema or read its name falls back to the bare namespace; a
        // found name is appended, e.g. "urn:x" becomes "urn:x (Name)".
        string displayName;
        try
        {
          SchemaLibraryClass.SchemaLibrary lib =
            new SchemaLibraryClass.SchemaLibraryClass();
          lib.OpenSchema(ns);
          displayName = lib.get_DisplayName(1033); // en
        }
        catch
        {
          displayName = "";
        }
        if (displayName != null && !displayName.Equals(""))
          m_displayname = m_displayname + " (" + displayName + ")";
      }

      public String Namespace
      {
        get { return m_namespace; }
      }

      public override string ToString()
      {
        return m_displayname;
      }
    }

    private void ok_Click(object sender, System.EventArgs e)
    {
      // Cleared first so pressing OK again after a refused attempt doesn't add duplicate keys.
      m_userns.Clear();
      foreach (NamespaceItem ni in nsBox.CheckedItems)
        m_userns.Add(ni.Namespace, null);

      // With nothing checked the dialog stays open and the prompt turns bold instead.
      if (m_userns.Count > 0)
        Close();
      else
        pleaseselectlabel.Font = new Font(pleaseselectlabel.Font,
          pleaseselectlabel.Font.Style | FontStyle.Bold);
    }

    public Hashtable getns()
    {
      ShowDialog();
      return m_userns;
    }
	
    private void selectall_Click(object sender, System.EventArgs e)
    {
      for (int i = 0; i < nsBox.Items.Count; i++)
        nsBox.SetItemChecked(i, true);
    }

    private void cancel_Click(object sender, System.EventArgs e)
    {
      cancelDialog();
    }

    private void cancelDialog()
    {
      m_userns.Clear();
      Close();
    }

    /// <summary>
    /// Wired to every button and the list, so Escape cancels whichever control has focus.
    /// </summary>
    private void Keypress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)Keys.Escape)
        cancelDialog();
    }

    private Hashtable m_userns;
}
