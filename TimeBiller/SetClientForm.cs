/*
 * Shows a dialog for editing a client hierarchy held by the application's data access object. The
 * tree's roots are clients, and each client has three folder nodes for projects, tasks and
 * contacts; projects may hold their own tasks. On load, the clients are read first. Each client's
 * projects, tasks and contacts are then streamed in through callbacks that add nodes under the
 * folder held in LoadCurItem. Each node's kind is read from its ImageIndex and its record id is
 * kept in Tag. New items start as blank nodes whose finished label edit creates the record, and
 * names or the whole structure can be imported from and exported to files.
 */
namespace TimeBiller;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// form that allows management of the client database
/// </summary>
internal class SetClientForm : Form {
    /// <summary>
    /// Initializes a new instance of the SetClientForm class.
    /// </summary>
    /// <param name="AppDataIn"> application data </param>
    public SetClientForm(CommonData AppDataIn)
        : base() {
        // AppData must be set before the Load event fires, because LoadData and the handlers all
        // read AppData.dbData.
        this.AppData = AppDataIn;
        this.InitializeComponent();
    }

    /// <summary>
    /// Holds the client hierarchy. A node's kind comes from its ImageIndex (see TreeIcons). Tag
    /// holds the record id, a negative FolderType value for folder nodes, or null for a node not
    /// yet saved.
    /// </summary>
    private TreeView TreeList;

    private System.Windows.Forms.Button CloseBtn;

    /// <summary>
    /// Drops down AddMenu just below itself when clicked.
    /// </summary>
    private UltraButton AddBtn;

    private System.Windows.Forms.Button EditBtn;

    private System.Windows.Forms.Button DelBtn;

    private System.Windows.Forms.Button ImportBtn;

    private System.Windows.Forms.Button ExportBtn;

    /// <summary>
    /// Image order must match the TreeIcons constants, because every handler identifies a node's
    /// kind by its image index.
    /// </summary>
    private ImageList TreeIm;

    /// <summary>
    /// UpdateUI addresses its four items by position: index 0 is the client item, and 1 to 3 are
    /// the project, task and contact items.
    /// </summary>
    private ContextMenuStrip AddMenu;

    private ToolStripMenuItem clientToolStripMenuItem;

    private ToolStripMenuItem projectToolStripMenuItem;

    private ToolStripMenuItem taskToolStripMenuItem;

    private ToolStripMenuItem contactToolStripMenuItem;

    private IContainer components = null;

    /// <summary>
    /// Import kind chosen in the import dialog. Values 0 to 3 mean client, project, task or contact
    /// lines handled by GetLine, and 4 means a structure file. It must be set before GetLine runs.
    /// </summary>
    private int iImportType;

    private CommonData AppData = null;

    /// <summary>
    /// Shared insertion point. While loading, it is the folder node that GetProject, GetTask and
    /// GetContact add under. After an add from the menu, it is the client node whose Tag
    /// AfterLabelEdit uses as the owning client id.
    /// </summary>
    private TreeNode LoadCurItem = null;

    /// <summary>
    /// Label captured in BeforeLabelEdit and passed as the previous name when a project is renamed.
    /// </summary>
    private string LastEditText;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> true if managed resources should be disposed </param>
    protected override void Dispose(bool disposing) {
        // Only the designer container's components are disposed here; the base form disposes its
        // own child controls.
        if (disposing && this.components != null) {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent() {
        this.components = new Container();
        ComponentResourceManager resources =
            new ComponentResourceManager(typeof(SetClientForm));
        Infragistics.Win.Appearance appearance1 =
            new Infragistics.Win.Appearance();
        this.TreeList = new TreeView();
        this.TreeIm = new ImageList(this.components);
        this.CloseBtn = new System.Windows.Forms.Button();
        this.AddBtn = new UltraButton();
        this.EditBtn = new System.Windows.Forms.Button();
        this.DelBtn = new System.Windows.Forms.Button();
        this.ImportBtn = new System.Windows.Forms.Button();
        this.ExportBtn = new System.Windows.Forms.Button();
        this.AddMenu = new ContextMenuStrip(this.components);
        this.clientToolStripMenuItem = new ToolStripMenuItem();
        this.projectToolStripMenuItem = new ToolStripMenuItem();
        this.taskToolStripMenuItem = new ToolStripMenuItem();
        this.contactToolStripMenuItem = new ToolStripMenuItem();
        this.AddMenu.SuspendLayout();
        this.SuspendLayout();

        // TreeList
        this.TreeList.HideSelection = false;
        this.TreeList.ImageIndex = 0;
        this.TreeList.ImageList = this.TreeIm;
        this.TreeList.LabelEdit = true;
        this.TreeList.Location = new Point(13, 13);
        this.TreeList.Name = "TreeList";
        this.TreeList.SelectedImageIndex = 0;
        this.TreeList.Size = new Size(411, 389);
        this.TreeList.TabIndex = 0;
        this.TreeList.AfterLabelEdit +=
            new NodeLabelEditEventHandler(this.TreeList_AfterLabelEdit);
        this.TreeList.AfterSelect +=
            new TreeViewEventHandler(this.TreeList_AfterSelect);
        this.TreeList.BeforeLabelEdit +=
            new NodeLabelEditEventHandler(this.TreeList_BeforeLabelEdit);

        // TreeIm
        this.TreeIm.ImageStream =
            (ImageListStreamer)resources.GetObject("TreeIm.ImageStream");
        this.TreeIm.TransparentColor = Color.Transparent;
        this.TreeIm.Images.SetKeyName(0, "People.ico");
        this.TreeIm.Images.SetKeyName(1, "Folder1.ico");
        this.TreeIm.Images.SetKeyName(2, "Folder3.ico");
        this.TreeIm.Images.SetKeyName(3, "TaskPurple.ico");
        this.TreeIm.Images.SetKeyName(4, "Contact.ico");

        // CloseBtn
        this.CloseBtn.DialogResult = DialogResult.Cancel;
        this.CloseBtn.Location = new Point(430, 13);
        this.CloseBtn.Name = "CloseBtn";
        this.CloseBtn.Size = new Size(88, 24);
        this.CloseBtn.TabIndex = 1;
        this.CloseBtn.Text = "Close";
        this.CloseBtn.UseVisualStyleBackColor = true;

        // AddBtn
        appearance1.Image = resources.GetObject("appearance1.Image");
        appearance1.ImageHAlign = HAlign.Right;
        this.AddBtn.Appearance = appearance1;
        this.AddBtn.HotTracking = true;
        this.AddBtn.Location = new Point(430, 52);
        this.AddBtn.Name = "AddBtn";
        this.AddBtn.Size = new Size(88, 24);
        this.AddBtn.TabIndex = 3;
        this.AddBtn.Text = "&Add";
        this.AddBtn.Click += new EventHandler(this.AddBtn_Click);

        // EditBtn
        this.EditBtn.Location = new Point(430, 80);
        this.EditBtn.Name = "EditBtn";
        this.EditBtn.Size = new Size(88, 24);
        this.EditBtn.TabIndex = 4;
        this.EditBtn.Text = "&Edit";
        this.EditBtn.UseVisualStyleBackColor = true;
        this.EditBtn.Click += new EventHandler(this.EditBtn_Click);

        // DelBtn
        this.DelBtn.Location = new Point(430, 108);
        this.DelBtn.Name = "DelBtn";
        this.DelBtn.Size = new Size(88, 24);
        this.DelBtn.TabIndex = 5;
        this.DelBtn.Text = "&Delete";
        this.DelBtn.UseVisualStyleBackColor = true;
        this.DelBtn.Click += new EventHandler(this.DelBtn_Click);

        // ImportBtn
        this.ImportBtn.Location = new Point(430, 151);
        this.ImportBtn.Name = "ImportBtn";
        this.ImportBtn.Size = new Size(88, 24);
        this.ImportBtn.TabIndex = 6;
        this.ImportBtn.Text = "&Import...";
        this.ImportBtn.UseVisualStyleBackColor = true;
        this.ImportBtn.Click += new EventHandler(this.ImportBtn_Click);

        // ExportBtn
        this.ExportBtn.Location = new Point(430, 179);
        this.ExportBtn.Name = "ExportBtn";
        this.ExportBtn.Size = new Size(88, 24);
        this.ExportBtn.TabIndex = 7;
        this.ExportBtn.Text = "&Export...";
        this.ExportBtn.UseVisualStyleBackColor = true;
        this.ExportBtn.Click += new EventHandler(this.ExportBtn_Click);

        // AddMenu
        this.AddMenu.Items.AddRange(new ToolStripItem[] {
            this.clientToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.taskToolStripMenuItem,
            this.contactToolStripMenuItem });
        this.AddMenu.Name = "AddMenu";
        this.AddMenu.Size = new Size(113, 92);
        this.AddMenu.ItemClicked +=
            new ToolStripItemClickedEventHandler(this.AddMenu_ItemClicked);

        // clientToolStripMenuItem
        this.clientToolStripMenuItem.Image =
            (System.Drawing.Image)resources.GetObject("clientToolStripMenuItem.Image");
        this.clientToolStripMenuItem.Name = "clientToolStripMenuItem";
        this.clientToolStripMenuItem.Size = new Size(112, 22);
        this.clientToolStripMenuItem.Text = "&Client";

        // projectToolStripMenuItem
        this.projectToolStripMenuItem.Image =
            (System.Drawing.Image)resources.GetObject("projectToolStripMenuItem.Image");
        this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
        this.projectToolStripMenuItem.Size = new Size(112, 22);
        this.projectToolStripMenuItem.Text = "&Project";

        // taskToolStripMenuItem
        this.taskToolStripMenuItem.Image =
            (System.Drawing.Image)resources.GetObject("taskToolStripMenuItem.Image");
        this.taskToolStripMenuItem.Name = "taskToolStripMenuItem";
        this.taskToolStripMenuItem.Size = new Size(112, 22);
        this.taskToolStripMenuItem.Text = "&Task";

        // contactToolStripMenuItem
        this.contactToolStripMenuItem.Image =
            (System.Drawing.Image)resources.GetObject("contactToolStripMenuItem.Image");
        this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
        this.contactToolStripMenuItem.Size = new Size(112, 22);
        this.contactToolStripMenuItem.Text = "C&ontact";

        // SetClientForm
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.CloseBtn;
        this.ClientSize = new Size(530, 414);
        this.Controls.Add(this.ExportBtn);
        this.Controls.Add(this.ImportBtn);
        this.Controls.Add(this.DelBtn);
        this.Controls.Add(this.EditBtn);
        this.Controls.Add(this.AddBtn);
        this.Controls.Add(this.CloseBtn);
        this.Controls.Add(this.TreeList);
        this.Font = new Font(
            "Tahoma",
            8.25F,
            FontStyle.Regular,
            GraphicsUnit.Point,
            ((byte)(0)));
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SetClientForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Setup Clients";
        this.Load += new EventHandler(this.SetClientForm_Load);
        this.AddMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// this handles the addition of a client
    /// </summary>
    /// <param name="iID"> client id </param>
    /// <param name="Name"> client name </param>
    private void GetClient(int iID, string Name) {
        TreeNode NewChild = null;

        // Callback for LoadClients. Each client becomes a root node tagged with its id, and its
        // folders are added later by LoadClientStruct.
        NewChild = new TreeNode(Name, TreeIcons.Client, TreeIcons.Client);
        NewChild.Tag = iID;
        this.TreeList.Nodes.Add(NewChild);
    }

    /// <summary>
    /// this adds the project node to a client
    /// </summary>
    /// <param name="iID"> project id </param>
    /// <param name="iProject"> project id of parent that was returned </param>
    /// <param name="Prj"> project name </param>
    /// <param name="Task"> task name </param>
    private void GetProject(int iID, int iProject, string Prj, string Task) {
        TreeNode NewParent = null;
        TreeNode NewChild = null;

        // Rows can repeat a project name, one row per project task, so the project node is looked
        // up by text under the current Projects folder and only created the first time. For
        // example, rows (5, 2, "Web", "Design") and (6, 2, "Web", "Test") give one "Web" node
        // tagged 2 with children tagged 5 and 6.
        NewParent = this.FindBranch(this.LoadCurItem, Prj);
        if (NewParent == null) {
            NewParent = new TreeNode(
                Prj,
                TreeIcons.Project,
                TreeIcons.Project)
            {
                Tag = iProject
            };
            this.LoadCurItem.Nodes.Add(NewParent);
        }

        // An empty task name still yields the project node but no child, so projects without tasks
        // appear in the tree.
        if (Task.Length > 0) {
            NewChild = new TreeNode(
                Task,
                TreeIcons.Task,
                TreeIcons.Task)
            {
                Tag = iID
            };
            NewParent.Nodes.Add(NewChild);
        }
    }

    /// <summary>
    /// this handles the task node that is linked to a client
    /// node
    /// </summary>
    /// <param name="iID"> record id </param>
    /// <param name="Name"> tasl name </param>
    private void GetTask(int iID, string Name) {
        TreeNode NewChild = null;

        // Callback for LoadTasks. At this point LoadCurItem is the client's Tasks folder, set by
        // LoadClientStruct just before the call.
        NewChild = new TreeNode(Name, TreeIcons.Task, TreeIcons.Task);
        NewChild.Tag = iID;
        this.LoadCurItem.Nodes.Add(NewChild);
    }

    /// <summary>
    /// this handles the contact node that is linked to a client
    /// node
    /// </summary>
    /// <param name="iID"> record id </param>
    /// <param name="Name"> contact name</param>
    private void GetContact(int iID, string Name) {
        TreeNode NewChild = null;

        // Callback for LoadContacts. It adds under the Contacts folder that LoadClientStruct
        // placed in LoadCurItem.
        NewChild = new TreeNode(
            Name,
            TreeIcons.Contact,
            TreeIcons.Contact)
        {
            Tag = iID
        };
        this.LoadCurItem.Nodes.Add(NewChild);
    }

    /// <summary>
    /// this adds the sub-tree structure for the client
    /// </summary>
    /// <param name="Parent"> tree node that is the client </param>
    private void LoadClientStruct(TreeNode Parent) {
        AppRes appRes = null;
        DataAccess.GetPrjItem GetPrjNode = null;
        DataAccess.GetClientItem GetTaskNode = null,
        GetContactNode = null;

        // Parent.Tag must hold the client id. Each folder is created and placed in LoadCurItem
        // before its loader runs, because the callbacks add under LoadCurItem. Calling a loader
        // after the next folder has been created would put its items in the wrong folder.
        appRes = new AppRes();

        // Folder text comes from resources, and AddClientChild later finds these folders by that
        // same localized text.
        this.LoadCurItem = new TreeNode(
            appRes.GetString("tProjects"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.PrjType
        };
        Parent.Nodes.Add(this.LoadCurItem);
        GetPrjNode = new DataAccess.GetPrjItem(this.GetProject);
        // Projects and their tasks arrive through GetProject, which groups rows under one node per
        // project name.
        AppData.dbData.LoadProjects(GetPrjNode, Convert.ToInt32(Parent.Tag));

        this.LoadCurItem = new TreeNode(
            appRes.GetString("tTasks"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.TaskType
        };
        Parent.Nodes.Add(this.LoadCurItem);
        GetTaskNode = new DataAccess.GetClientItem(this.GetTask);
        AppData.dbData.LoadTasks(
            GetTaskNode,
            Convert.ToInt32(Parent.Tag));

        this.LoadCurItem = new TreeNode(
            appRes.GetString("tContacts"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.ContactType
        };
        Parent.Nodes.Add(this.LoadCurItem);
        GetContactNode = new DataAccess.GetClientItem(this.GetContact);
        AppData.dbData.LoadContacts(
            GetContactNode,
            Convert.ToInt32(Parent.Tag));
    }

    /// <summary>
    /// this is used to find a tree node at a given depth
    /// </summary>
    /// <param name="Parent"> branch node </param>
    /// <param name="Name"> node name </param>
    /// <returns> tree node </returns>
    private TreeNode FindBranch(TreeNode Parent, string Name) {
        IEnumerator myEnum = null;
        TreeNode NewCur = null;

        // Searches only the direct children of Parent. It returns the first whose Text equals Name
        // under a culture-sensitive, case-sensitive comparison, or null when none matches or
        // Parent has no children.
        myEnum = Parent.Nodes.GetEnumerator();
        try
        {
            while (myEnum.MoveNext()) {
                NewCur = (TreeNode)myEnum.Current;
                if (string.Compare(NewCur.Text, Name) == 0) {
                    return NewCur;
                }
            }
        }
        finally
        {
            // Disposing the enumerator here matches what a foreach loop would do.
            if (myEnum is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        return null;
    }

    /// <summary>
    /// this is used to add the structure nodes when a node
    /// is added directly
    /// </summary>
    /// <param name="Parent"> client node </param>
    private void PrepareClientNode(TreeNode Parent) {
        AppRes appRes = null;

        // Gives a newly created client the same three empty folders that LoadClientStruct builds,
        // without reading the database. Afterwards LoadCurItem is left on the Contacts folder.
        appRes = new AppRes();

        this.LoadCurItem = new TreeNode(appRes.GetString("tProjects"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.PrjType
        };
        Parent.Nodes.Add(this.LoadCurItem);

        this.LoadCurItem = new TreeNode(
            appRes.GetString("tTasks"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.TaskType
        };
        Parent.Nodes.Add(this.LoadCurItem);

        this.LoadCurItem = new TreeNode(
            appRes.GetString("tContacts"),
            TreeIcons.Folder,
            TreeIcons.Folder)
        {
            Tag = FolderType.ContactType
        };
        Parent.Nodes.Add(this.LoadCurItem);
    }

    /// <summary>
    /// this is used to add a child tree node
    /// </summary>
    /// <param name="Type"> folder type </param>
    /// <param name="Name"> new name </param>
    /// <param name="NewItem"> node being added </param>
    /// <returns> parent client node </returns>
    private TreeNode AddClientChild(
        string Type,
        string Name,
        ref TreeNode NewItem) {
        TreeNode RetNode = null;
        TreeNode Cur,
        Dest = null;
        string AType;
        int IconType = default;
        AppRes appRes = null;

        AType = null;
        Dest = null;
        Cur = null;

        // Requires a selected node. The new node named Name goes to the right place for the
        // selection, and the method returns the client node that owns it. Type is one of the
        // resource keys tProjects, tTasks or tContacts; it picks both the destination folder,
        // found by its localized text, and the new node's icon.
        RetNode = TreeList.SelectedNode;
        appRes = new AppRes();
        AType = appRes.GetString(Type);
        // Tree depth runs client, folder, item, project task, so Cur is found by climbing parents.
        // Example: with a task under project "Web" selected and Type tTasks, Dest is "Web" and Cur
        // is the client two levels above it. With the same task selected and Type tContacts, Cur
        // is three levels up and Dest is that client's Contacts folder.
        switch (RetNode.ImageIndex)
        {
            case TreeIcons.Client:
                Dest = this.FindBranch(RetNode, AType);
                Cur = RetNode;
                break;

            // From any folder the matching sibling folder is looked up, so choosing Contact while
            // the Projects folder is selected still lands in Contacts.
            case TreeIcons.Folder:
                Cur = RetNode.Parent;
                Dest = this.FindBranch(Cur, AType);
                break;

            case TreeIcons.Project:
                if (string.CompareOrdinal(Type, "tProjects") == 0)
                {
                    Dest = RetNode.Parent;
                    Cur = Dest.Parent;
                }
                else if (string.Compare(Type, "tTasks") == 0)
                {
                    // With a project selected, a new task becomes a project task nested under that
                    // project instead of going to the Tasks folder.
                    Dest = RetNode;
                    Cur = RetNode.Parent.Parent;
                }
                else
                {
                    Cur = RetNode.Parent.Parent;
                    Dest = this.FindBranch(Cur, AType);
                }

                break;

            case TreeIcons.Task:
                if (string.CompareOrdinal(Type, "tTasks") == 0)
                {
                    Dest = RetNode.Parent;
                    // A selected task may sit under a project or directly under the Tasks folder,
                    // so the client is three or two levels up respectively.
                    if (Dest.ImageIndex == TreeIcons.Project)
                    {
                        Cur = Dest.Parent.Parent;
                    }
                    else
                    {
                        Cur = RetNode.Parent.Parent;
                    }
                }
                else
                {
                    // For a project or contact added from a task, the owning client is found the
                    // same way, then its folder by name.
                    if (RetNode.Parent.ImageIndex == TreeIcons.Project)
                    {
                        Cur = RetNode.Parent.Parent.Parent;
                    }
                    else
                    {
                        Cur = RetNode.Parent.Parent;
                    }

                    Dest = this.FindBranch(Cur, AType);
                }

                break;

            case TreeIcons.Contact:
                if (string.CompareOrdinal(Type, "tContacts") == 0)
                {
                    // Adding a contact beside a selected contact reuses that contact's folder.
                    Dest = RetNode.Parent;
                    Cur = RetNode.Parent.Parent;
                }
                else
                {
                    Cur = RetNode.Parent.Parent;
                    Dest = this.FindBranch(Cur, AType);
                }

                break;
        }

        // Dest is null when the selected icon matches no case or the folder text is not found; the
        // assert only acts in debug builds.
        System.Diagnostics.Debug.Assert(Dest != null);

        if (string.CompareOrdinal(Type, "tProjects") == 0)
        {
            IconType = TreeIcons.Project;
        }
        else if (string.CompareOrdinal(Type, "tTasks") == 0)
        {
            IconType = TreeIcons.Task;
        }
        else if (string.CompareOrdinal(Type, "tContacts") == 0)
        {
            IconType = TreeIcons.Contact;
        }

        // The new node gets no Tag, so the label edit handler treats it as unsaved.
        NewItem = new TreeNode(Name, IconType, IconType);
        Dest.Nodes.Add(NewItem);

        // Selecting the new node makes later adds resolve relative to it, which keeps successive
        // imported lines in the same parent.
        NewItem.EnsureVisible();
        TreeList.SelectedNode = NewItem;

        // Callers use the returned client's Tag as the owning client id when saving the new
        // record.
        return Cur;
    }

    /// <summary>
    /// this updates the UI based on the type of tree node
    /// that is selected
    /// </summary>
    /// <param name="Sel"> current node </param>
    private void UpdateUI(TreeNode Sel) {
        bool Empty;

        // With nothing selected only the add menu remains usable.
        if (Sel == null) {
            EditBtn.Enabled = false;
            DelBtn.Enabled = false;
            ImportBtn.Enabled = false;
            ExportBtn.Enabled = false;
        }
        else {
            switch (Sel.ImageIndex)
            {
                case TreeIcons.Client:
                    EditBtn.Enabled = true;
                    DelBtn.Enabled = true;
                    ImportBtn.Enabled = true;
                    ExportBtn.Enabled = true;
                    break;

                // Folders cannot be edited or deleted, matching BeforeLabelEdit, which refuses
                // folder edits, and DelBtn_Click, which ignores folders. Their contents can still
                // be exported.
                case TreeIcons.Folder:
                    EditBtn.Enabled = false;
                    DelBtn.Enabled = false;
                    ImportBtn.Enabled = false;
                    ExportBtn.Enabled = true;
                    break;

                default:
                    EditBtn.Enabled = true;
                    DelBtn.Enabled = true;
                    // Import is enabled only for clients and projects, while export is enabled for
                    // any selected node.
                    if (Sel.ImageIndex == TreeIcons.Project)
                    {
                        ImportBtn.Enabled = true;
                        ExportBtn.Enabled = true;
                    }
                    else
                    {
                        ImportBtn.Enabled = false;
                        ExportBtn.Enabled = true;
                    }
                    break;
            }
        }

        // The project, task and contact menu items need a client to attach to, so they are
        // disabled while the tree is empty. The client item at index 0 stays enabled.
        if (TreeList.Nodes.Count == 0)
        {
            Empty = true;
        }
        else
        {
            Empty = false;
        }

        this.AddMenu.Items[1].Enabled = !Empty;
        this.AddMenu.Items[2].Enabled = !Empty;
        this.AddMenu.Items[3].Enabled = !Empty;
    }

    /// <summary>
    /// this is called when reading lines
    /// </summary>
    /// <param name="ALine"> line of text </param>
    private void GetLine(string ALine) {
        TreeNode NewItem = null;
        TreeNode NewCur = null;

        // Called once per line of an imported text file. Clients are saved at once and given their
        // folders. Other kinds go through AddClientChild relative to the current selection, then
        // the record is saved and its id stored in Tag. Because AddClientChild selects each new
        // node, three project lines imported with a client selected all go into that client's
        // Projects folder.
        switch (this.iImportType)
        {
            case 0:
                NewItem = new TreeNode(
                    ALine,
                    TreeIcons.Client,
                    TreeIcons.Client)
                {
                    Tag = AppData.dbData.AddClient(ALine)
                };
                this.TreeList.Nodes.Add(NewItem);

                // Imported clients need folders so that later project, task or contact imports can
                // find them by name.
                this.PrepareClientNode(NewItem);
                break;

            case 1:
                NewCur = this.AddClientChild(
                    "tProjects",
                    ALine,
                    ref NewItem);
                NewItem.Tag = AppData.dbData.AddProject(
                    Convert.ToInt32(NewCur.Tag),
                    ALine);
                break;

            case 2:
                NewCur = this.AddClientChild(
                    "tTasks",
                    ALine,
                    ref NewItem);
                // A task placed under a project is saved as a project task, keyed by the project's
                // displayed name.
                if (NewItem.Parent.ImageIndex == TreeIcons.Project)
                {
                    NewItem.Tag = AppData.dbData.AddProjectTask(
                        Convert.ToInt32(NewCur.Tag),
                        NewItem.Parent.Text,
                        ALine);
                }
                else
                {
                    NewItem.Tag = AppData.dbData.AddTask(
                        Convert.ToInt32(NewCur.Tag),
                        ALine);
                }

                break;

            case 3:
                NewCur = this.AddClientChild(
                    "tContacts",
                    ALine,
                    ref NewItem);
                NewItem.Tag = AppData.dbData.AddContact(
                    Convert.ToInt32(NewCur.Tag),
                    ALine);
                break;
        }
    }

    /// <summary>
    /// load the data
    /// </summary>
    private void LoadData() {
        IEnumerator myEnum = null;
        DataAccess.GetClientItem GetClientNode = null;
        TreeNode NewCur = null;

        myEnum = null;
        NewCur = null;

        // Reads all clients first, then walks the root nodes to add each client's folders and
        // items. The second pass needs the client nodes to exist, since their Tag holds the client
        // id. This runs at load and after a structure import, which clears the tree first.
        GetClientNode = new DataAccess.GetClientItem(
            this.GetClient);
        AppData.dbData.LoadClients(GetClientNode);

        myEnum = this.TreeList.Nodes.GetEnumerator();
        try
        {
            while (myEnum.MoveNext()) {
                NewCur = (TreeNode)myEnum.Current;
                this.LoadClientStruct(NewCur);
            }
        }
        finally
        {
            if (myEnum is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        // Selects the first client, if any, so the buttons start in a usable state.
        if (this.TreeList.Nodes.Count > 0)
        {
            this.TreeList.SelectedNode = this.TreeList.Nodes[0];
        }

        this.UpdateUI(this.TreeList.SelectedNode);
    }

    /// <summary>
    /// Handles the UltraButton.Click event of the AddBtn
    /// control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void AddBtn_Click(object sender, EventArgs e) {
        // Opens the add menu just under the button in form client coordinates. For example, a
        // button at (430, 52) with height 24 shows the menu at (430, 76).
        Point Loc = new Point(
            AddBtn.Left,
            AddBtn.Top + AddBtn.Height);
        this.AddMenu.Show(this, Loc);
    }

    /// <summary>
    /// Handles the AfterSelect event of the TreeList control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void TreeList_AfterSelect(
        object sender,
        TreeViewEventArgs e) {
        // Keeps the buttons in step with every selection change.
        this.UpdateUI(e.Node);
    }

    /// <summary>
    /// Handles the AfterLabelEdit event of the TreeList
    /// control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void TreeList_AfterLabelEdit(
        object sender,
        NodeLabelEditEventArgs e) {
        int iNewRec;
        string NewName = null;
        bool IsNew;
        TreeNode Parent = null;
        string PrjName = null;

        // A node without a Tag was created by AddMenu_ItemClicked and not saved yet; existing
        // nodes carry a record id.
        IsNew = e.Node.Tag == null;

        // A null label means the edit ended without a change, and an empty one means the text was
        // cleared. Either way the edit is cancelled and an unsaved node is removed, so blank
        // placeholders do not stay in the tree.
        if (e.Label == null || e.Label.Length == 0) {
            e.CancelEdit = true;

            if (IsNew) {
                if (e.Node.Parent == null) {
                    this.TreeList.Nodes.Remove(e.Node);
                }
                else {
                    e.Node.Parent.Nodes.Remove(e.Node);
                }
            }
        }
        else {
            // Names are capped at 127 characters. A 128- or 200-character label keeps its first
            // 127, while a 127-character label passes through unchanged.
            if (e.Label.Length >= 128) {
                NewName = e.Label.Substring(0, 127);
            }
            else {
                NewName = e.Label;
            }

            switch (e.Node.ImageIndex)
            {
                case TreeIcons.Client:
                    if (IsNew)
                    {
                        // An id of 0 or more counts as success, and the new client then gets its
                        // three folders. A negative id removes the node.
                        iNewRec = AppData.dbData.AddClient(NewName);
                        if (iNewRec > -1)
                        {
                            e.Node.Tag = iNewRec;
                            this.PrepareClientNode(e.Node);
                        }
                        else
                        {
                            if (e.Node.Parent == null)
                            {
                                this.TreeList.Nodes.Remove(e.Node);
                            }
                            else
                            {
                                e.Node.Parent.Nodes.Remove(e.Node);
                            }
                        }
                    }
                    else
                    {
                        AppData.dbData.UpdateClient(
                            Convert.ToInt32(e.Node.Tag),
                            NewName);
                    }

                    break;

                // Folder renames do not reach here, since BeforeLabelEdit cancels edits on
                // negative tags.
                case TreeIcons.Folder:
                    break;

                case TreeIcons.Project:
                    if (IsNew)
                    {
                        // LoadCurItem is the client node stored by AddMenu_ItemClicked, so its Tag
                        // is the owning client id.
                        iNewRec = AppData.dbData.AddProject(
                            Convert.ToInt32(this.LoadCurItem.Tag),
                            NewName);
                        if (iNewRec > -1)
                        {
                            e.Node.Tag = iNewRec;
                        }
                        else
                        {
                            if (e.Node.Parent == null)
                            {
                                this.TreeList.Nodes.Remove(e.Node);
                            }
                            else
                            {
                                e.Node.Parent.Nodes.Remove(e.Node);
                            }
                        }
                    }
                    else
                    {
                        // The previous name captured in BeforeLabelEdit is passed along with the
                        // new one.
                        AppData.dbData.UpdateProject(
                            Convert.ToInt32(e.Node.Tag),
                            NewName,
                            this.LastEditText);
                    }

                    break;

                case TreeIcons.Task:
                    if (IsNew)
                    {
                        Parent = e.Node.Parent;
                        // The parent decides the record kind: a project parent makes a project
                        // task keyed by the project's name, and a folder parent makes a plain
                        // task.
                        if (Parent.ImageIndex == TreeIcons.Project)
                        {
                            PrjName = Parent.Text;
                            iNewRec = AppData.dbData.AddProjectTask(
                                Convert.ToInt32(
                                    this.LoadCurItem.Tag),
                                PrjName,
                                NewName);
                        }
                        else
                        {
                            iNewRec = AppData.dbData.AddTask(
                                Convert.ToInt32(
                                    this.LoadCurItem.Tag),
                                NewName);
                        }

                        if (iNewRec > -1)
                        {
                            e.Node.Tag = iNewRec;
                        }
                        else
                        {
                            if (e.Node.Parent == null)
                            {
                                this.TreeList.Nodes.Remove(e.Node);
                            }
                            else
                            {
                                e.Node.Parent.Nodes.Remove(e.Node);
                            }
                        }
                    }
                    else if (e.Node.Parent.ImageIndex != TreeIcons.Project)
                    {
                        AppData.dbData.UpdateTask(
                            Convert.ToInt32(e.Node.Tag),
                            NewName);
                    }
                    else
                    {
                        AppData.dbData.UpdateProjectTask(
                            Convert.ToInt32(e.Node.Tag),
                            NewName);
                    }

                    break;

                case TreeIcons.Contact:
                    if (IsNew)
                    {
                        // New contacts are saved against the client id held in LoadCurItem, like
                        // projects and tasks.
                        iNewRec = AppData.dbData.AddContact(
                            Convert.ToInt32(this.LoadCurItem.Tag),
                            NewName);
                        if (iNewRec > -1)
                        {
                            e.Node.Tag = iNewRec;
                        }
                        else
                        {
                            if (e.Node.Parent == null)
                            {
                                this.TreeList.Nodes.Remove(e.Node);
                            }
                            else
                            {
                                e.Node.Parent.Nodes.Remove(e.Node);
                            }
                        }
                    }
                    else
                    {
                        AppData.dbData.UpdateContact(
                            Convert.ToInt32(e.Node.Tag),
                            NewName);
                    }

                    break;
            }
        }

        // Refreshes the buttons, since a failed or empty edit may have removed the node.
        this.UpdateUI(this.TreeList.SelectedNode);
    }

    /// <summary>
    /// Handles the BeforeLabelEdit event of the TreeList control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void TreeList_BeforeLabelEdit(
        object sender,
        NodeLabelEditEventArgs e) {
        // Folder nodes carry negative FolderType tags and are refused here. Unsaved nodes have a
        // null Tag, which Convert.ToInt32 turns into 0, so they may be edited.
        if (Convert.ToInt32(e.Node.Tag) < 0) {
            e.CancelEdit = true;
        }
        else {
            // Stored before editing starts so that a project rename can report its previous name.
            this.LastEditText = e.Node.Text;
        }
    }

    /// <summary>
    /// Handles the Click event of the EditBtn control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void EditBtn_Click(object sender, EventArgs e) {
        if (this.TreeList.SelectedNode != null) {
            // Starts an in-place label edit; the save happens in TreeList_AfterLabelEdit.
            this.TreeList.SelectedNode.BeginEdit();
        }
    }

    /// <summary>
    /// Handles the Click event of the DelBtn control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void DelBtn_Click(object sender, EventArgs e) {
        TreeNode SelNode = null;
        TreeNode Cur = null;
        int iRecID;
        AppRes appRes = null;

        Cur = null;
        SelNode = TreeList.SelectedNode;
        appRes = new AppRes();

        if (SelNode == null)
        {
            return;
        }

        // Clients and projects ask for confirmation with No as the default button. Tasks and
        // contacts are removed without asking, and folders are ignored.
        switch (SelNode.ImageIndex)
        {
            case TreeIcons.Client:
                if (MessageBox.Show(
                    appRes.GetString("DelClient"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                AppData.dbData.DeleteClient(
                    Convert.ToInt32(SelNode.Tag));
                this.TreeList.Nodes.Remove(SelNode);
                break;

            case TreeIcons.Folder:
                break;

            case TreeIcons.Project:
                if (MessageBox.Show(
                    appRes.GetString("DelPrj"),
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // Projects are deleted by owning client id, two levels up past the Projects
                // folder, and by project name rather than by the node's Tag.
                iRecID = Convert.ToInt32(
                    SelNode.Parent.Parent.Tag);
                AppData.dbData.DeleteProject(
                    iRecID,
                    SelNode.Text);
                Cur = SelNode.Parent;
                Cur.Nodes.Remove(SelNode);
                break;

            case TreeIcons.Task:
                Cur = SelNode.Parent;
                iRecID = Convert.ToInt32(SelNode.Tag);
                // Project tasks are deleted from the Projects table by record id, and plain tasks
                // from the Tasks table.
                if (Cur.ImageIndex == TreeIcons.Project)
                {
                    AppData.dbData.DeleteByRecID("Projects", iRecID);
                }
                else
                {
                    AppData.dbData.DeleteByRecID("Tasks", iRecID);
                }

                // The node is removed from the tree only after its database call.
                Cur.Nodes.Remove(SelNode);
                break;

            case TreeIcons.Contact:
                Cur = SelNode.Parent;
                iRecID = Convert.ToInt32(SelNode.Tag);
                AppData.dbData.DeleteByRecID("Contacts", iRecID);
                Cur.Nodes.Remove(SelNode);
                break;
        }

        // Refreshes the buttons for whichever node is selected after the removal.
        this.UpdateUI(this.TreeList.SelectedNode);
    }

    /// <summary>
    /// Handles the Click event of the ImportBtn control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void ImportBtn_Click(object sender, EventArgs e) {
        FileDlgSupport.OpenFileDialog OpenDlg = null;
        AppRes appRes = null;
        string DispMsg;
        TextList Lister = null;
        TextList.OnReadLine ptrOnReadLine;
        BackupFile FileImp = null;
        ClientImportForm ImpDlg = null;

        DispMsg = null;
        Lister = null;
        OpenDlg = null;
        ptrOnReadLine = null;

        // The import dialog's type picks both the file filter and the handling: 4 means a
        // structure file, and any other value means a text file read line by line.
        ImpDlg = new ClientImportForm();
        if (ImpDlg.ShowDialog(this) == DialogResult.Cancel) {
            return;
        }

        this.iImportType = ImpDlg.iType;

        appRes = new AppRes();
        OpenDlg = new FileDlgSupport.OpenFileDialog();
        OpenDlg.CheckFileExists = true;
        if (this.iImportType == 4) {
            OpenDlg.DefaultExt = "tbc";
            OpenDlg.Filter = appRes.GetString("TbcFilter");
        }
        else {
            OpenDlg.DefaultExt = "txt";
            OpenDlg.Filter = appRes.GetString("TxtFilter");
        }

        if (OpenDlg.ShowDialog(this) == DialogResult.Cancel)
        {
            return;
        }

        Cursor.Current = Cursors.WaitCursor;

        if (this.iImportType == 4)
        {
            FileImp = new BackupFile(this.AppData);
            ArcFile.Code Ret = FileImp.ImportClientStructure(
                OpenDlg.FileName,
                this.AppData.dbData);

            switch (Ret)
            {
                // After a successful structure import the tree is rebuilt from the database rather
                // than patched.
                case ArcFile.Code.Success:
                    // remove the old tree
                    this.TreeList.Nodes.Clear();

                    // load the new data
                    this.LoadData();

                    break;

                // check for version
                case ArcFile.Code.WrongVersion:
                    // The version and type errors each show a message and leave the tree
                    // untouched.
                    DispMsg = appRes.GetString("CsBadVer");
                    MessageBox.Show(
                        DispMsg,
                        Application.SafeTopLevelCaptionFormat,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    break;

                // check for the right type
                case ArcFile.Code.WrongType:
                    DispMsg = appRes.GetString("BkBadType");
                    MessageBox.Show(
                        DispMsg,
                        Application.SafeTopLevelCaptionFormat,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    break;
            }
        }
        else
        {
            Lister = new TextList();
            // Each line of the file is passed to GetLine, which reads the iImportType set above.
            ptrOnReadLine = this.GetLine;
            Lister.LoadTextFile(
                OpenDlg.FileName,
                ptrOnReadLine);
        }

        Cursor.Current = Cursors.Default;

        // Finally, restore the focus
        this.TreeList.Focus();
    }

    /// <summary>
    /// Handles the Click event of the ExportBtn control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void ExportBtn_Click(object sender, EventArgs e) {
        FileDlgSupport.SaveFileDialog SaveDlg = null;
        IEnumerator myEnum = null;
        TreeNode Cur = null;
        AppRes appRes = null;
        List<string> List = null;
        ClientExportForm ExpDlg = null;

        appRes = null;
        SaveDlg = null;
        Cur = null;
        myEnum = null;
        List = null;

        ExpDlg = new ClientExportForm();
        if (ExpDlg.ShowDialog(this) == DialogResult.Cancel) {
            return;
        }

        appRes = new AppRes();
        SaveDlg = new FileDlgSupport.SaveFileDialog();
        SaveDlg.OverwritePrompt = true;
        // Type 0 writes node names as plain text; any other type writes the whole client structure
        // to a structure file.
        if (ExpDlg.iType == 0) {
            SaveDlg.DefaultExt = "txt";
            SaveDlg.Filter = appRes.GetString("TxtFilter");
            if (SaveDlg.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Which names are written depends on the selection. A client exports every client
            // name, a folder its items, a project its tasks, and a task or contact its siblings,
            // including itself.
            Cur = TreeList.SelectedNode;
            switch (Cur.ImageIndex)
            {
                case TreeIcons.Client:
                    myEnum = TreeList.Nodes.GetEnumerator();
                    break;

                case TreeIcons.Folder:
                    myEnum = Cur.Nodes.GetEnumerator();
                    break;

                case TreeIcons.Project:
                    myEnum = Cur.Nodes.GetEnumerator();
                    break;

                case TreeIcons.Task:
                case TreeIcons.Contact:
                    myEnum = Cur.Parent.Nodes.GetEnumerator();
                    break;
            }

            List = new List<string>();
            // Only direct children are listed, one name each, in tree order.
            while (myEnum.MoveNext()) {
                TreeNode NewCur = (TreeNode)myEnum.Current;
                List.Add(NewCur.Text);
            }

            TextList Lister = new TextList();
            Lister.WriteTextList(SaveDlg.FileName, List);

            Cursor.Current = Cursors.Default;
        }
        else {
            SaveDlg.DefaultExt = "tbc";
            SaveDlg.Filter = appRes.GetString("TbcFilter");

            if (SaveDlg.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            BackupFile Backup = new BackupFile(this.AppData);
            // The structure export covers every client regardless of selection, and a false result
            // shows an error.
            if (!Backup.ExportClientStructure(SaveDlg.FileName))
            {
                MessageBox.Show(
                    appRes.GetString("ExpTbcFailed"),
                    Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Handles the Load event of the SetClientForm.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void SetClientForm_Load(object sender, EventArgs e) {
        // Fills the tree once the form loads, so AppData set in the constructor is available.
        this.LoadData();
    }

    /// <summary>
    /// Handles the ItemClicked event of the AddMenu control.
    /// </summary>
    /// <param name="sender"> source of the event </param>
    /// <param name="e"> event arguments </param>
    private void AddMenu_ItemClicked(
        object sender,
        ToolStripItemClickedEventArgs e) {
        TreeNode newItem = null,
        NewPrject = null,
        NewTask = null,
        NewContact = null;

        // Each choice adds a blank, untagged node and starts a label edit. The record is only
        // created when AfterLabelEdit sees a non-empty label.
        if (e.ClickedItem == this.clientToolStripMenuItem) {
            newItem = new TreeNode(
                string.Empty,
                TreeIcons.Client,
                TreeIcons.Client);
            this.TreeList.Nodes.Add(newItem);
            newItem.EnsureVisible();
            TreeList.SelectedNode = newItem;
            // BeginInvoke queues BeginEdit to run after this handler returns, once the menu has
            // closed.
            this.BeginInvoke(new MethodInvoker(newItem.BeginEdit));
        }
        else if (e.ClickedItem == this.projectToolStripMenuItem) {
            // The returned client node is kept in LoadCurItem so that AfterLabelEdit can read the
            // client id.
            this.LoadCurItem = this.AddClientChild(
                "tProjects",
                string.Empty,
                ref NewPrject);
            this.BeginInvoke(new MethodInvoker(NewPrject.BeginEdit));
        }
        else {
            if (e.ClickedItem == this.taskToolStripMenuItem)
            {
                // Task and contact adds follow the same pattern, with AddClientChild choosing a
                // project or folder as the parent.
                this.LoadCurItem = this.AddClientChild(
                    "tTasks",
                    string.Empty,
                    ref NewTask);
                this.BeginInvoke(new MethodInvoker(NewTask.BeginEdit));
            }

            if (e.ClickedItem == this.contactToolStripMenuItem)
            {
                this.LoadCurItem = this.AddClientChild(
                    "tContacts",
                    string.Empty,
                    ref NewContact);
                this.BeginInvoke(new MethodInvoker(NewContact.BeginEdit));
            }
        }
    }

    /// <summary>
    /// this provides conveniences for the tree manipulation
    /// by providing some icon references
    /// </summary>
    private class TreeIcons {
        // root: TreeNodeImageIndex = 0
        public const int Client = 0;

        // folder: TreeNodeImageIndex = 1
        public const int Folder = 1;

        // project: TreeNodeImageIndex = 2
        public const int Project = 2;

        // task: TreeNodeImageIndex = 3
        public const int Task = 3;

        // contact: TreeNodeImageIndex = 4
        public const int Contact = 4;
    }

    /// <summary>
    /// this provided conveniences for the tree manipulation
    /// it positions the nodes at the folder level
    /// </summary>
    private class FolderType {
        // project folder at project folder level
        public static int PrjType = -1;

        // task folder at task folder level
        public static int TaskType = -2;

        // contact folder at contact folder level
        public static int ContactType = -3;
    }
}
