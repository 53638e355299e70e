/*
 * Reads a saved list of marketplace categories, shows it as three parallel trees, and lets the
 * user either pick one category number or tick categories for one of three screening lists
 * (global, GGG and bids). Each record of the file is held once in m_hashFileContents, keyed by
 * category number. All three trees' check handlers update that shared record and their own checked
 * table. The OK button rewrites the file from those records in the order they were read. The
 * refresh path downloads category pages, rebuilds the file text, saves it and calls DoLoad again;
 * the caller sets the mode fields before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Text;

namespace BrilaVex
{
	/// <summary>
	/// Lets the user pick a category or check the categories to screen.
	/// </summary>
	public class SelectCategoryForm : Form
	{
		/// <summary>
		/// One record of the categories file: display name with its markers stripped, number,
		/// parent number (or "Top"), one flag per marker, and the record's position in the file.
		/// </summary>
		class CategoryRecord
		{
			public string m_sCategoryName;
			public string m_sCategoryNumber;
			public string m_sParent;
			public bool   m_bBidsChecked;
			public bool   m_bGGGChecked;
			public bool   m_bGlobalChecked;
			public bool   m_bEbayMotors;
			/// <summary>
			/// Zero-based order in which DoLoad read this record; OKButton_Click sorts on it so the
			/// file is written back in the same order.
			/// </summary>
			public int    m_nPosition;

			/// <summary>
			/// Constructor
			/// </summary>
			public CategoryRecord(string a_sCategoryName, string a_sCategoryNumber, string a_sParent, bool a_bBidsChecked, bool a_bGGGChecked, bool a_bGlobalChecked, bool a_bEbayMotors, int a_nPosition)
			{
				m_sCategoryName  = a_sCategoryName;
				m_sCategoryNumber = a_sCategoryNumber;
				m_sParent         = a_sParent;
				m_bBidsChecked    = a_bBidsChecked;
				m_bGGGChecked     = a_bGGGChecked;
				m_bGlobalChecked  = a_bGlobalChecked;
				m_bEbayMotors     = a_bEbayMotors;
				m_nPosition       = a_nPosition;
			}
		}

		#region Member Variables
		/// <summary>
		/// Owner form used for logging, web requests, the current country and its site extension.
		/// </summary>
		private MainForm  m_theMainForm;

		/// <summary>
		/// Category number picked in SelectCategoryMode.None. The caller must set it to a non-null
		/// string before the form loads, because the Load handler reads its Length.
		/// </summary>
		public string m_sSelectedCategoryNumber;
		/// <summary>
		/// When false, a top-level node cannot be picked: AfterSelect shows "INVALID" and disables
		/// OK.
		/// </summary>
		public bool   m_bAllowTopLevel = false;

		/// <summary>
		/// Chooses in the Load handler which tree is shown and what OK does; None means a single
		/// pick rather than saving checks.
		/// </summary>
		public SelectCategoryMode m_enumSelectCategoryMode = SelectCategoryMode.None;
		/// <summary>
		/// Category number to name for every record without the '*' marker; m_hashEbayMotors holds
		/// those with it.
		/// </summary>
		private Hashtable m_hashEbay;
		private Hashtable m_hashEbayMotors;
		/// <summary>
		/// Category number to node text for each category ticked in that list, filled from the file
		/// markers and kept current by the AfterCheck handlers.
		/// </summary>
		public Hashtable m_hashCheckedGlobalCategories;
		public Hashtable m_hashCheckedGGGCategories;
		public Hashtable m_hashCheckedBidsCategories;
		/// <summary>
		/// Category number to CategoryRecord for every record in the file; this is the data
		/// OKButton_Click writes back.
		/// </summary>
		public Hashtable m_hashFileContents;

		/// <summary>
		/// Running count of records that ParseCategory produced during one refresh; it becomes the
		/// file's second line.
		/// </summary>
		private int m_nCategories = 0;
		/// <summary>
		/// True while DoLoad builds the trees, so setting Checked on nodes does not run the
		/// AfterCheck handlers and change the records.
		/// </summary>
		private bool m_bLoadingFromDisk = false;
		
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.Button m_CancelButton;
		/// <summary>
		/// The three trees share the same position and size; the Load handler shows only one of
		/// them.
		/// </summary>
		public System.Windows.Forms.TreeView m_globalCategoryTreeView;
		private System.Windows.Forms.Label m_treeLabel;
		private System.Windows.Forms.Label m_selectedLabel;
		private System.Windows.Forms.Label m_categoryLabel;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Button m_refreshButton;
		private System.Windows.Forms.Label m_catLabel;
		private System.Windows.Forms.Label m_checkLabel;
		public System.Windows.Forms.TreeView m_gggCategoryTreeView;
		public System.Windows.Forms.TreeView m_bidsCategoryTreeView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public SelectCategoryForm(MainForm a_mainForm)
		{
			// Controls must exist before SetTreeLabel and DoLoad touch them, so
			// InitializeComponent runs first.
			m_theMainForm     = a_mainForm;

			InitializeComponent();
			SetTreeLabel();
			// Loads the trees at construction, before the caller sets the mode; the mode is only
			// read in the Load handler.
			DoLoad();
		}

		/// <summary>
		/// Disposes the object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Action
		/// <summary>
		/// Loads the form with the categories stored on disk
		/// </summary>
		private void DoLoad()
		{
			// Any exception, such as a missing file, a short record or a duplicate number, jumps
			// to the catch, which logs it. The trees then keep whatever was added before the
			// failure, and sorting is still turned back on afterwards.
			try
			{
				// Raised before any node is checked and cleared at the end, so the Checked
				// assignments below do not reach the handlers' record updates.
				m_bLoadingFromDisk = true;
				// Sorting stays off while building, because the loop below finds the latest
				// top-level node by its insertion index.
				m_globalCategoryTreeView.Sorted = false;
				m_gggCategoryTreeView.Sorted = false;
				m_bidsCategoryTreeView.Sorted = false;
				// New tables replace any from an earlier load, so a refresh does not collide with
				// the old keys.
				m_hashFileContents = new Hashtable(20000);
				m_hashEbay = new Hashtable(15000);
				m_hashEbayMotors = new Hashtable(5000);
				m_hashCheckedGlobalCategories = new Hashtable(20000);
				m_hashCheckedGGGCategories    = new Hashtable(20000);
				m_hashCheckedBidsCategories   = new Hashtable(20000);
				Queue queue = new Queue(20000);
				
				// The whole file is read as ASCII into one string and then split on "\n".
				StreamReader reader = new StreamReader(File.OpenRead(Constants.FILE_CATEGORIES), Encoding.ASCII);
				string sInput = reader.ReadToEnd();
				reader.DiscardBufferedData();
				reader.Close();
				
				int nPosition = 0;
				int nOff      = 0;
				// File layout: a date line, a count line, then three lines per record (name,
				// number, parent). These steps move nOff to the start of the first name line and
				// nFind to its end.
				int nFind     = sInput.IndexOf("\n");

				//skip the date
				nOff = nFind + 1;
				nFind = sInput.IndexOf("\n", nFind+1);

				//skip the number of records
				nOff = nFind + 1;
				nFind = sInput.IndexOf("\n", nFind+1);

				// nFind is the end of the next name line; after the last record's parent line,
				// IndexOf returns -1 and the loop stops.
				while(nFind > 0)
				{
					bool bBidsChecked   = false;
					bool bGGGChecked    = false;
					bool bGlobalChecked = false;
					bool bEbayMotors    = false;
					// Each field is the text between nOff and the next "\n"; the two steps after
					// it move both markers to the following line.
					string sCategoryName   = sInput.Substring(nOff, nFind-nOff);
					nOff = nFind + 1;
					nFind = sInput.IndexOf("\n", nFind+1);
					
					string sCategoryNumber = sInput.Substring(nOff, nFind-nOff);
					nOff = nFind + 1;
					nFind = sInput.IndexOf("\n", nFind+1);

					string sParent         = sInput.Substring(nOff, nFind-nOff);
					nOff = nFind + 1;
					nFind = sInput.IndexOf("\n", nFind+1);
					
					//see if we have a check
					if(sCategoryName[0] == '^')
					{
						// Markers are stripped in the fixed order ^, @, ~, *, the same order
						// OKButton_Click writes them. For example, "^@*Parts" is global-checked
						// and goes in the global table as "Parts", then GGG-checked as "Parts",
						// then gets the motors flag with the name "Parts".
						bGlobalChecked = true;
						sCategoryName = sCategoryName.TrimStart('^');
						// The checked tables hold the name without the other lists' markers or the
						// motors '*' marker, matching the node text.
						m_hashCheckedGlobalCategories.Add(sCategoryNumber, sCategoryName.TrimStart('@', '~', '*'));
					}
					if(sCategoryName[0] == '@')
					{
						bGGGChecked = true;
						sCategoryName = sCategoryName.TrimStart('@');
						m_hashCheckedGGGCategories.Add(sCategoryNumber, sCategoryName.TrimStart('~', '*'));
					}
					if(sCategoryName[0] == '~')
					{
						bBidsChecked = true;
						sCategoryName = sCategoryName.TrimStart('~');
						m_hashCheckedBidsCategories.Add(sCategoryNumber, sCategoryName.TrimStart('*'));
					}
					// The '*' marker decides which of the two name lookups the record goes into;
					// every record lands in exactly one of them.
					if(sCategoryName[0] == '*')
					{
						bEbayMotors = true;
						sCategoryName = sCategoryName.TrimStart('*');
						m_hashEbayMotors.Add(sCategoryNumber, sCategoryName);
					}
					else
					{
						m_hashEbay.Add(sCategoryNumber, sCategoryName);
					}

					CategoryRecord record = new CategoryRecord(sCategoryName, sCategoryNumber, sParent, bBidsChecked,
						bGGGChecked, bGlobalChecked, bEbayMotors, nPosition++);
					
					// Hashtable.Add throws on a repeated category number, which ends the load
					// through the catch.
					m_hashFileContents.Add(sCategoryNumber, record);

					queue.Enqueue(record);
				}

				// Index of the latest top-level node added; children are looked for under that
				// node only.
				int nGlobalTop = -1;
				foreach(CategoryRecord record in queue)
				{
					// The node stores the category number in Tag; every lookup and handler keys on
					// Tag, while Text is only the name.
					TreeNode tn = new TreeNode(record.m_sCategoryName);
					tn.Tag = record.m_sCategoryNumber;
					tn.Checked = record.m_bGlobalChecked;

					//this is a top level record
					if(record.m_sParent == "Top")
					{
						m_globalCategoryTreeView.Nodes.Add(tn);
						nGlobalTop++;
					}
					else
					{
						//else see if we can add it to the last top level category
						TreeNode newTop = m_globalCategoryTreeView.Nodes[nGlobalTop];
						// Direct children of the latest top-level node are attached here without a
						// search. Deeper records go to AddRecursive, which relies on the file
						// placing each record after its parent and after its own top-level
						// ancestor, as ParseCategory writes them.
						if((string)newTop.Tag == record.m_sParent)
						{
							newTop.Nodes.Add(tn);
						}
						else
						{
							//else see if it is recursively embedded within the tree
							//the Add call will spider down looking for the right post
							AddRecursive(newTop, record.m_sParent, tn);
						}
					}
				}


				//now do the GGG trees
				foreach(TreeNode tn in m_globalCategoryTreeView.Nodes)
				{
					// Clone copies each subtree with its text, Tag and Checked state, so the GGG
					// and bids trees start with the same shape as the global tree.
					TreeNode tnClone = (TreeNode)tn.Clone();
					m_gggCategoryTreeView.Nodes.Add(tnClone);
				}
				foreach(TreeNode tn in m_gggCategoryTreeView.Nodes)
				{
					// The cloned Checked values come from the global markers, so each node is
					// reset from its own list's table; top-level nodes here and descendants in
					// ConfigureGGGRecursive.
					tn.Checked = m_hashCheckedGGGCategories.ContainsKey(tn.Tag);
					ConfigureGGGRecursive(tn);
				}

				//now do the Bids trees
				foreach(TreeNode tn in m_globalCategoryTreeView.Nodes)
				{
					TreeNode tnClone = (TreeNode)tn.Clone();
					m_bidsCategoryTreeView.Nodes.Add(tnClone);
				}
				foreach(TreeNode tn in m_bidsCategoryTreeView.Nodes)
				{
					tn.Checked = m_hashCheckedBidsCategories.ContainsKey(tn.Tag);
					ConfigureBidsRecursive(tn);
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=DoLoad]" + "[ExceptionMessage=" + e.Message + "]");
			}

			// Turning sorting on orders each tree's nodes by text; this is why the file order must
			// be kept separately in m_nPosition.
			m_globalCategoryTreeView.Sorted = true;
			m_gggCategoryTreeView.Sorted = true;
			m_bidsCategoryTreeView.Sorted = true;
			m_bLoadingFromDisk = false;
		}

		/// <summary>
		/// Traverses a tree node until it gets to the right parent
		/// </summary>
		private void AddRecursive(TreeNode a_TreeNode, string a_sParent, TreeNode a_Node)
		{
			// Depth-first search of the subtree under a_TreeNode for a node whose Tag equals
			// a_sParent; a_Node is attached under each match, and the search keeps going after a
			// match.
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					if((string)tn.Tag == a_sParent)
					{
						tn.Nodes.Add(a_Node);	
					}
					else
					{
						AddRecursive(tn, a_sParent, a_Node);
					}
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=AddRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}
		
		/// <summary>
		/// Configures the GGG tree
		/// </summary>
		private void ConfigureGGGRecursive(TreeNode a_TreeNode)
		{
			// Walks every descendant of a_TreeNode and sets its Checked from whether its number is
			// in the GGG checked table.
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					tn.Checked = m_hashCheckedGGGCategories.ContainsKey(tn.Tag);
				
					ConfigureGGGRecursive(tn);
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=ConfigureGGGRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}

		/// <summary>
		/// Configures the Bids tree
		/// </summary>
		private void ConfigureBidsRecursive(TreeNode a_TreeNode)
		{
			// Same walk as ConfigureGGGRecursive, but reads the bids checked table.
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					tn.Checked = m_hashCheckedBidsCategories.ContainsKey(tn.Tag);
				
					ConfigureBidsRecursive(tn);
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=ConfigureBidsRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}
		#endregion

		#region UI Code
		/// <summary>
		/// Creates the controls. OK starts disabled and is the accept button. The GGG and bids
		/// trees start hidden, and the Load handler decides what becomes visible.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(SelectCategoryForm));
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_globalCategoryTreeView = new System.Windows.Forms.TreeView();
			this.m_treeLabel = new System.Windows.Forms.Label();
			this.m_selectedLabel = new System.Windows.Forms.Label();
			this.m_categoryLabel = new System.Windows.Forms.Label();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_catLabel = new System.Windows.Forms.Label();
			this.m_refreshButton = new System.Windows.Forms.Button();
			this.m_checkLabel = new System.Windows.Forms.Label();
			this.m_gggCategoryTreeView = new System.Windows.Forms.TreeView();
			this.m_bidsCategoryTreeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// m_OKButton
			// 
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.Enabled = false;
			this.m_OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_OKButton.Location = new System.Drawing.Point(256, 528);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(81, 23);
			this.m_OKButton.TabIndex = 1;
			this.m_OKButton.Text = "OK";
			this.m_toolTip.SetToolTip(this.m_OKButton, "Click OK to use the currently selected category");
			this.m_OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CancelButton.Location = new System.Drawing.Point(352, 528);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(81, 23);
			this.m_CancelButton.TabIndex = 2;
			this.m_CancelButton.Text = "Cancel";
			this.m_toolTip.SetToolTip(this.m_CancelButton, "Click Cancel to return without selecting a category");
			// 
			// m_globalCategoryTreeView
			// 
			this.m_globalCategoryTreeView.ImageIndex = -1;
			this.m_globalCategoryTreeView.Location = new System.Drawing.Point(8, 32);
			this.m_globalCategoryTreeView.Name = "m_globalCategoryTreeView";
			this.m_globalCategoryTreeView.SelectedImageIndex = -1;
			this.m_globalCategoryTreeView.Size = new System.Drawing.Size(424, 456);
			this.m_globalCategoryTreeView.TabIndex = 3;
			this.m_globalCategoryTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.GlobalCategoryTreeView_AfterCheck);
			this.m_globalCategoryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.GlobalCategoryTreeView_AfterSelect);
			// 
			// m_treeLabel
			// 
			this.m_treeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_treeLabel.Location = new System.Drawing.Point(8, 8);
			this.m_treeLabel.Name = "m_treeLabel";
			this.m_treeLabel.Size = new System.Drawing.Size(216, 23);
			this.m_treeLabel.TabIndex = 4;
			this.m_treeLabel.Text = "eBay Category Tree";
			this.m_treeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_selectedLabel
			// 
			this.m_selectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_selectedLabel.Location = new System.Drawing.Point(200, 496);
			this.m_selectedLabel.Name = "m_selectedLabel";
			this.m_selectedLabel.Size = new System.Drawing.Size(128, 23);
			this.m_selectedLabel.TabIndex = 5;
			this.m_selectedLabel.Text = "Selected Category = ";
			this.m_selectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_categoryLabel
			// 
			this.m_categoryLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_categoryLabel.Location = new System.Drawing.Point(328, 496);
			this.m_categoryLabel.Name = "m_categoryLabel";
			this.m_categoryLabel.Size = new System.Drawing.Size(104, 23);
			this.m_categoryLabel.TabIndex = 7;
			this.m_categoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_toolTip.SetToolTip(this.m_categoryLabel, "The currently selected category");
			// 
			// m_catLabel
			// 
			this.m_catLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_catLabel.Location = new System.Drawing.Point(8, 528);
			this.m_catLabel.Name = "m_catLabel";
			this.m_catLabel.Size = new System.Drawing.Size(248, 23);
			this.m_catLabel.TabIndex = 9;
			this.m_catLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_toolTip.SetToolTip(this.m_catLabel, "The currently selected category");
			// 
			// m_refreshButton
			// 
			this.m_refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_refreshButton.Location = new System.Drawing.Point(8, 496);
			this.m_refreshButton.Name = "m_refreshButton";
			this.m_refreshButton.Size = new System.Drawing.Size(176, 23);
			this.m_refreshButton.TabIndex = 8;
			this.m_refreshButton.Text = "Refresh eBay Categories...";
			this.m_toolTip.SetToolTip(this.m_refreshButton, "Downloads all eBay categories from the eBay website");
			this.m_refreshButton.Click += new System.EventHandler(this.m_refreshButton_Click);
			// 
			// m_checkLabel
			// 
			this.m_checkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_checkLabel.ForeColor = System.Drawing.Color.MediumBlue;
			this.m_checkLabel.Location = new System.Drawing.Point(224, 8);
			this.m_checkLabel.Name = "m_checkLabel";
			this.m_checkLabel.Size = new System.Drawing.Size(208, 23);
			this.m_checkLabel.TabIndex = 10;
			this.m_checkLabel.Text = "Checked categories are screened";
			this.m_checkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_checkLabel.Visible = false;
			// 
			// m_gggCategoryTreeView
			// 
			this.m_gggCategoryTreeView.CheckBoxes = true;
			this.m_gggCategoryTreeView.ImageIndex = -1;
			this.m_gggCategoryTreeView.Location = new System.Drawing.Point(8, 32);
			this.m_gggCategoryTreeView.Name = "m_gggCategoryTreeView";
			this.m_gggCategoryTreeView.SelectedImageIndex = -1;
			this.m_gggCategoryTreeView.Size = new System.Drawing.Size(424, 456);
			this.m_gggCategoryTreeView.TabIndex = 11;
			this.m_gggCategoryTreeView.Visible = false;
			this.m_gggCategoryTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.GGGCategoryTreeView_AfterCheck);
			// 
			// m_bidsCategoryTreeView
			// 
			this.m_bidsCategoryTreeView.CheckBoxes = true;
			this.m_bidsCategoryTreeView.ImageIndex = -1;
			this.m_bidsCategoryTreeView.Location = new System.Drawing.Point(8, 32);
			this.m_bidsCategoryTreeView.Name = "m_bidsCategoryTreeView";
			this.m_bidsCategoryTreeView.SelectedImageIndex = -1;
			this.m_bidsCategoryTreeView.Size = new System.Drawing.Size(424, 456);
			this.m_bidsCategoryTreeView.TabIndex = 12;
			this.m_bidsCategoryTreeView.Visible = false;
			this.m_bidsCategoryTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.BidsCategoryTreeView_AfterCheck);
			// 
			// SelectCategoryForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(438, 558);
			this.ControlBox = false;
			this.Controls.Add(this.m_bidsCategoryTreeView);
			this.Controls.Add(this.m_gggCategoryTreeView);
			this.Controls.Add(this.m_checkLabel);
			this.Controls.Add(this.m_catLabel);
			this.Controls.Add(this.m_refreshButton);
			this.Controls.Add(this.m_categoryLabel);
			this.Controls.Add(this.m_selectedLabel);
			this.Controls.Add(this.m_treeLabel);
			this.Controls.Add(this.m_globalCategoryTreeView);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCategoryForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Category";
			this.Load += new System.EventHandler(this.SelectCategoryForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region UI Event Handlers

		/// <summary>
		/// Sets up the controls for the mode the caller chose after construction.
		/// </summary>
		private void SelectCategoryForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// In the three screening modes, OK is enabled and Cancel disabled, so the form can
				// only close through OK, which saves the checks. In None it is a plain picker with
				// Cancel available.
				switch(m_enumSelectCategoryMode)
				{
					case SelectCategoryMode.Global:
						//this is called by global
						m_globalCategoryTreeView.Visible = true;
						m_gggCategoryTreeView.Visible    = false;
						m_bidsCategoryTreeView.Visible   = false;
						m_OKButton.Enabled     = true;
						m_CancelButton.Enabled = false;
						m_checkLabel.Visible   = true;
						m_selectedLabel.Visible = false;
						m_categoryLabel.Visible = false;
						break;

					case SelectCategoryMode.GGG:
						m_globalCategoryTreeView.Visible = false;
						m_gggCategoryTreeView.Visible = true;
						m_bidsCategoryTreeView.Visible   = false;
						m_OKButton.Enabled     = true;
						m_CancelButton.Enabled = false;
						m_checkLabel.Visible   = true;
						m_selectedLabel.Visible = false;
						m_categoryLabel.Visible = false;
						break;

					case SelectCategoryMode.Bids:
						m_globalCategoryTreeView.Visible = false;
						m_gggCategoryTreeView.Visible    = false;
						m_bidsCategoryTreeView.Visible   = true;
						m_OKButton.Enabled     = true;
						m_CancelButton.Enabled = false;
						m_checkLabel.Visible   = true;
						m_selectedLabel.Visible = false;
						m_categoryLabel.Visible = false;
						break;

					// Picker mode: OK starts enabled only if a number was passed in. The node with
					// that number is then searched for so it can be selected and scrolled into
					// view.
					case SelectCategoryMode.None:
						//this is called by listing page
						m_globalCategoryTreeView.Visible = true;
						m_gggCategoryTreeView.Visible    = false;
						m_bidsCategoryTreeView.Visible   = false;
						m_CancelButton.Enabled = true;
						m_checkLabel.Visible   = false;
						m_selectedLabel.Visible = true;
						m_categoryLabel.Visible = true;
						if(m_sSelectedCategoryNumber.Length > 0)
						{
							m_OKButton.Enabled = true;
						}
						else
						{
							m_OKButton.Enabled = false;
						}

						//expand tree
						foreach(TreeNode tn in m_globalCategoryTreeView.Nodes)
						{
							// Top-level nodes are compared here, and FindRecursive searches each
							// one's subtree; the loop stops at the first node that matches.
							if((string)tn.Tag == m_sSelectedCategoryNumber)
							{
								tn.EnsureVisible();
								m_globalCategoryTreeView.SelectedNode = tn;
								m_globalCategoryTreeView.HideSelection = false;
								break;
							}
							else
							{
								if(FindRecursive(tn) == true)
								{
									break;
								}
							}
						}
						break;
				}


				
			}
			catch(Exception ex)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=SelectCategoryForm_Load]" + "[ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Traverses each node
		/// </summary>
		private bool FindRecursive(TreeNode a_TreeNode)
		{
			// Depth-first search below a_TreeNode for m_sSelectedCategoryNumber. On a match it
			// selects that node, keeps the selection shown when focus leaves, and returns true so
			// every caller up the chain stops.
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					if((string)tn.Tag == m_sSelectedCategoryNumber)
					{
						tn.EnsureVisible();
						m_globalCategoryTreeView.SelectedNode = tn;
						m_globalCategoryTreeView.HideSelection = false;

						return true;
					}
					else
					{
						if(FindRecursive(tn) == true)
						{
							// The break skips the remaining siblings, and control falls to the
							// final return. So a match found deeper returns false from this level,
							// while the first-level caller still breaks out of its own loop.
							break;
						}
					}
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=FindRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}

			return false;
		}

		/// <summary>
		///Saves all the checked records
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The three screening modes share one save path, since each record carries all
				// three flags; None only returns the picked number.
				switch(m_enumSelectCategoryMode)
				{
					case SelectCategoryMode.Global:
					case SelectCategoryMode.GGG:
					case SelectCategoryMode.Bids:
						//NOTE: This is really important!!!
						//the database HAS to be written out in the same order it was read in
						//so we do NOT insert at TreeNodes b/c they are sorted.

						//warn the user
						this.Cursor = Cursors.WaitCursor;

						//sort the records
						SortedList sortedRecords = new SortedList(20000);
						// Hashtable order is arbitrary, so the records are re-keyed by
						// m_nPosition. With positions 0 to n-1, key i below picks the record read
						// i-th.
						foreach(DictionaryEntry de in m_hashFileContents) 
						{
							CategoryRecord record = (CategoryRecord)de.Value;
							sortedRecords[record.m_nPosition] = record;
						}

						//write them out
						StreamWriter writer = new StreamWriter(Constants.FILE_CATEGORIES, false, Encoding.ASCII);
						// The header matches what DoLoad skips: the current date, then the record
						// count.
						writer.Write(DateTime.Now.ToShortDateString() + "\n");
						writer.Write(sortedRecords.Count.ToString() + "\n");
					
						//do it
						for(int i=0; i<sortedRecords.Count; i++)
						{
							CategoryRecord record = (CategoryRecord)sortedRecords[i];
							// Markers are written in the order ^, @, ~, * because DoLoad strips
							// them in that order and only checks the first character at each step.
							if(record.m_bGlobalChecked)
							{
								writer.Write("^");
							}
							if(record.m_bGGGChecked)
							{
								writer.Write("@");
							}
							if(record.m_bBidsChecked)
							{
								writer.Write("~");
							}
							if(record.m_bEbayMotors)
							{
								writer.Write("*");
							}
							writer.Write(record.m_sCategoryName + "\n");
							writer.Write(record.m_sCategoryNumber + "\n");
							writer.Write(record.m_sParent + "\n");
							this.Cursor = Cursors.Default;
						}

						writer.Flush();
						writer.Close();
						break;

					case SelectCategoryMode.None:
						// SelectedNode is null if nothing is selected, which makes this throw; the
						// catch then logs it.
						m_sSelectedCategoryNumber = (string)m_globalCategoryTreeView.SelectedNode.Tag;
						break;
				}

			}
			catch(Exception ex)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=OKButton_Click]" + "[ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Keeps the record flag and the global checked table in line with the node the user
		/// ticked, then applies the same state to all its descendants.
		/// </summary>
		private void GlobalCategoryTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(m_bLoadingFromDisk == false)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;

					// The key is the category number from Tag, and the stored value is the node's
					// display name.
					string key = (string)e.Node.Tag;
					string val = e.Node.Text;
					((CategoryRecord)m_hashFileContents[key]).m_bGlobalChecked = e.Node.Checked;

					if(e.Node.Checked)
					{
						if(!m_hashCheckedGlobalCategories.ContainsKey(key)) m_hashCheckedGlobalCategories.Add(key, val);
						// The checked table uses ContainsKey guards because a node can be visited
						// again: setting Checked on a child raises this handler for that child
						// too.
						CheckGlobalRecursive(e.Node, e.Node.Checked);
					}
					else
					{
						if(m_hashCheckedGlobalCategories.ContainsKey(key)) m_hashCheckedGlobalCategories.Remove(key);
						CheckGlobalRecursive(e.Node, e.Node.Checked);
					}

					this.Cursor = Cursors.Default;
				}
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
				
					//log it
					m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GlobalCategoryTreeView_AfterCheck]" + "[ExceptionMessage=" + ex.Message + "]");
				}
			}
		}

		/// <summary>
		/// Sets every descendant to a_bChecked and mirrors that into each record's global flag and
		/// into the global checked table.
		/// </summary>
		private void CheckGlobalRecursive(TreeNode a_TreeNode, bool a_bChecked)
		{
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					// The descendant's number must exist in m_hashFileContents; otherwise the cast
					// of the null lookup fails and the catch ends the walk.
					tn.Checked = a_bChecked;
					((CategoryRecord)m_hashFileContents[(string)tn.Tag]).m_bGlobalChecked = tn.Checked;
					if(tn.Checked)
					{
						if(!m_hashCheckedGlobalCategories.ContainsKey((string)tn.Tag)) m_hashCheckedGlobalCategories.Add((string)tn.Tag, tn.Text);
					}
					else
					{
						if(m_hashCheckedGlobalCategories.ContainsKey((string)tn.Tag)) m_hashCheckedGlobalCategories.Remove((string)tn.Tag);
					}
					CheckGlobalRecursive(tn, a_bChecked);
				}		
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=CheckGlobalRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}

		/// <summary>
		/// Shows the selected node's number and enables OK, unless top-level picks are not allowed
		/// and the node is a root of the tree.
		/// </summary>
		private void GlobalCategoryTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if(m_bAllowTopLevel)
				{
					//any node may be selected
					m_categoryLabel.Text = (string)e.Node.Tag;
					m_OKButton.Enabled = true;
				}
				else
				{
					//now make sure it's not a top level node
					if(!(m_globalCategoryTreeView.Nodes.Contains(e.Node)))
					{
						// Only a non-root node reaches this branch, since Nodes.Contains looks
						// only at the top level.
						m_categoryLabel.Text = (string)e.Node.Tag;
						m_OKButton.Enabled     = true;
					}
					else
					{
						m_categoryLabel.Text   = "INVALID";
						m_OKButton.Enabled     = false;
					}
				}

			}
			catch(Exception ex)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GlobalCategoryTreeView_AfterSelect]" + "[ExceptionMessage=" + ex.Message + "]");
			}
		}


		/// <summary>
		/// Same as the global handler, but updates the GGG flag and the GGG checked table.
		/// </summary>
		private void GGGCategoryTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(m_bLoadingFromDisk == false)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;

					string key = (string)e.Node.Tag;
					string val = e.Node.Text;
					((CategoryRecord)m_hashFileContents[key]).m_bGGGChecked = e.Node.Checked;

					if(e.Node.Checked)
					{
						if(!m_hashCheckedGGGCategories.ContainsKey(key)) m_hashCheckedGGGCategories.Add(key, val);
						CheckGGGRecursive(e.Node, e.Node.Checked);
					}
					else
					{
						if(m_hashCheckedGGGCategories.ContainsKey(key)) m_hashCheckedGGGCategories.Remove(key);
						CheckGGGRecursive(e.Node, e.Node.Checked);
					}

					this.Cursor = Cursors.Default;
				}
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
					//log it
					m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GGGCategoryTreeView_AfterCheck]" + "[ExceptionMessage=" + ex.Message + "]");
				}
			}
		}

		/// <summary>
		/// Descendant walk for the GGG tree, with the same guards as CheckGlobalRecursive.
		/// </summary>
		private void CheckGGGRecursive(TreeNode a_TreeNode, bool a_bChecked)
		{
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					tn.Checked = a_bChecked;
					((CategoryRecord)m_hashFileContents[(string)tn.Tag]).m_bGGGChecked = tn.Checked;
					if(tn.Checked)
					{
						if(!m_hashCheckedGGGCategories.ContainsKey((string)tn.Tag)) m_hashCheckedGGGCategories.Add((string)tn.Tag, tn.Text);
					}
					else
					{
						if(m_hashCheckedGGGCategories.ContainsKey((string)tn.Tag)) m_hashCheckedGGGCategories.Remove((string)tn.Tag);
					}
					CheckGGGRecursive(tn, a_bChecked);
				}		
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=CheckGGGRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}



		/// <summary>
		/// Same as the global handler, but updates the bids flag and the bids checked table.
		/// </summary>
		private void BidsCategoryTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(m_bLoadingFromDisk == false)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;

					string key = (string)e.Node.Tag;
					string val = e.Node.Text;
					((CategoryRecord)m_hashFileContents[key]).m_bBidsChecked = e.Node.Checked;

					if(e.Node.Checked)
					{
						if(!m_hashCheckedBidsCategories.ContainsKey(key)) m_hashCheckedBidsCategories.Add(key, val);
						CheckBidsRecursive(e.Node, e.Node.Checked);
					}
					else
					{
						if(m_hashCheckedBidsCategories.ContainsKey(key)) m_hashCheckedBidsCategories.Remove(key);
						CheckBidsRecursive(e.Node, e.Node.Checked);
					}

					this.Cursor = Cursors.Default;
				}
				catch(Exception ex)
				{
					this.Cursor = Cursors.Default;
					//log it
					m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=BidsCategoryTreeView_AfterCheck]" + "[ExceptionMessage=" + ex.Message + "]");
				}
			}
		}

		/// <summary>
		/// Descendant walk for the bids tree, with the same guards as CheckGlobalRecursive.
		/// </summary>
		private void CheckBidsRecursive(TreeNode a_TreeNode, bool a_bChecked)
		{
			try
			{
				foreach(TreeNode tn in a_TreeNode.Nodes)
				{
					tn.Checked = a_bChecked;
					((CategoryRecord)m_hashFileContents[(string)tn.Tag]).m_bBidsChecked = tn.Checked;
					if(tn.Checked)
					{
						if(!m_hashCheckedBidsCategories.ContainsKey((string)tn.Tag)) m_hashCheckedBidsCategories.Add((string)tn.Tag, tn.Text);
					}
					else
					{
						if(m_hashCheckedBidsCategories.ContainsKey((string)tn.Tag)) m_hashCheckedBidsCategories.Remove((string)tn.Tag);
					}
					CheckBidsRecursive(tn, a_bChecked);
				}		
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=CheckBidsRecursive]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}

		#endregion

		#region Helper Methods
		/// <summary>
		/// Returns bool if a given category is an ebay category
		/// </summary>
		public bool IsEbayCategory(string a_sCategory)
		{
			bool retVal = false;

			try
			{
				// True only for a number loaded without the '*' marker. A null number makes
				// ContainsKey throw, and the catch returns false.
				if(m_hashEbay.ContainsKey(a_sCategory))
				{
					retVal = true;
				}
			}
			catch(Exception e)
			{			
				retVal = false;
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=IsEbayCategory]" + "[ExceptionMessage=" + e.Message + "]");
			}
			
			return retVal;
		}

		/// <summary>
		/// Returns bool if a given category is an ebay motors category
		/// </summary>
		public bool IsEbayMotorsCategory(string a_sCategory)
		{
			bool retVal = false;

			try
			{
				// True only for a number loaded with the '*' marker.
				if(m_hashEbayMotors.ContainsKey(a_sCategory))
				{
					retVal = true;
				}
			}
			catch(Exception e)
			{			
				retVal = false;
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=IsEbayMotorsCategory]" + "[ExceptionMessage=" + e.Message + "]");
			}
			
			return retVal;
		}

		
		/// <summary>
		/// Returns the category name based on it's number
		/// </summary>
		public string GetCategoryName(string a_sCategory)
		{
			// Returned when the number is in neither lookup, or when the lookup throws.
			string retVal = "INVALID CATEGORY NUMBER";

			try
			{
				// The non-motors lookup is checked first; a number is in only one of the two
				// lookups.
				if(m_hashEbay.ContainsKey(a_sCategory))
				{
					retVal = (string)m_hashEbay[a_sCategory];
				} 
				else if (m_hashEbayMotors.ContainsKey(a_sCategory))
				{
					retVal = (string)m_hashEbayMotors[a_sCategory];
				}
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GetCategoryName]" + "[ExceptionMessage=" + e.Message + "]");
			}

			return retVal;
		}


		/// <summary>
		/// Returns the category url based on the country
		/// </summary>
		private string GetCategoryURL()
		{
			string sURL = "";

			try
			{
				// Address of the category index page, built from the site extension for the main
				// form's current country. It stays empty if that call throws.
				sURL = "http://listings.ebay." + m_theMainForm.GetEbaySiteExtension();
				sURL += "/aw/plistings/list/categories.html";
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GetCategoryURL]" + "[ExceptionMessage=" + e.Message + "]");
			}

			return sURL;
		}

		private string GetCategoryLinkURL()
		{
			string sURL = "";
			try
			{
				// Site root only; RefreshCategories appends the relative link it cuts out of the
				// index page.
				sURL = "http://listings.ebay." + m_theMainForm.GetEbaySiteExtension();
			}
			catch(Exception e)
			{
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=GetCategoryLinkURL]" + "[ExceptionMessage=" + e.Message + "]");
			}

			return sURL;
		}


		/// <summary>
		/// Refreshes the categories and writes them to disk
		/// </summary>
		private void m_refreshButton_Click(object sender, System.EventArgs e)
		{
			// Downloads all categories again, then reloads the trees from the new file.
			try
			{
				RefreshCategories();
			}
			catch(Exception ex)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=m_refreshButton_Click]" + "[ExceptionMessage=" + ex.Message + "]");
			}
		}

		/// <summary>
		/// Refreshes and writes the ebay categories to a file
		/// </summary>
		public void RefreshCategories()
		{
			// Kept outside the try so the catch can close it.
			ProgressForm progressForm = null;
			try
			{
				//de-select tree node in case user hits OK
				m_globalCategoryTreeView.SelectedNode = null;
				m_categoryLabel.Text = "";
				m_OKButton.Enabled = false;
				// The form is disabled during the download and enabled again at the end, even
				// after a failure.
				this.Enabled = false;

				//clear treeview as well
				m_globalCategoryTreeView.Nodes.Clear();
				m_gggCategoryTreeView.Nodes.Clear();
				m_bidsCategoryTreeView.Nodes.Clear();

				//initialize
				progressForm = new ProgressForm();
				progressForm.m_progressStatusLabel.Text = "Loading categories from eBay "
					+ m_theMainForm.m_theCountry + "...";
				progressForm.m_progressBar.Minimum = 0;
				progressForm.m_progressBar.Step = 1;
				progressForm.Show();
				progressForm.Refresh();
				// The counter is shared with ParseCategory and must start at zero for each
				// refresh.
				m_nCategories = 0;

				//NOTE: I have no idea why, but the car category does not have a max of 1000 categories
				//so in order to deal with it, I had to use the list of all top-level categories and lowered the max
				//to all the top level
				//the category bar is also no longer sortable by letter
				string sCategoryPage = "";
				bool bTopCategoryDoesntExist = false;
				string categoryHttp = GetCategoryURL();
				// The index page is uppercased so the marker and link searches below need no case
				// handling; ParseCategory lowercases a link before requesting it.
				string categoryString = m_theMainForm.DoWebRequest(categoryHttp, false).ToUpper();
				int nMax = 0;
				int nFind = categoryString.IndexOf("R0#_TOP");
				// If the marker is missing, the index page itself counts as one extra page and is
				// parsed on the first pass.
				if(nFind == -1)
				{
					bTopCategoryDoesntExist = true;
					nMax++;
				}
				// Each "?FROM=" after position 0 is one more category page to fetch.
				nFind = categoryString.IndexOf("?FROM=");
				while(nFind > 0)
				{
					nMax++;
					nFind = categoryString.IndexOf("?FROM=", nFind+1);
				}
				progressForm.m_progressBar.Value = 0;
				// Three extra steps are reserved: the motors download, the save and the reload.
				// For example, a missing marker plus 3 links gives nMax 4 and a maximum of 7.
				progressForm.m_progressBar.Maximum = nMax + 3;

				//these are the bounds on the current letter under the search field
				int nPrevEnd = 0;
				int nPrevStart = 0;
				for(int i=0; i<nMax; i++)
				{
					progressForm.m_progressBar.PerformStep();

					// i is 0 only on the first pass; when the marker was missing, that pass parses
					// the index page, so only nMax - 1 links are read from it.
					if(bTopCategoryDoesntExist && i==0)
					{
						sCategoryPage += ParseCategory(GetCategoryURL(), progressForm);
					}
					else
					{
						// Each pass starts from the previous link's end, so successive passes take
						// successive links.
						nPrevEnd = categoryString.IndexOf("?FROM=", nPrevEnd);
						nPrevEnd = categoryString.IndexOf("\">", nPrevEnd);
						// The link starts just after the 9 characters of <A HREF=" and ends just
						// before the closing ">.
						nPrevStart = categoryString.LastIndexOf("<A HREF=\"", nPrevEnd) + 9;
						string sNextCategoryPage = GetCategoryLinkURL();
						sNextCategoryPage += categoryString.Substring(nPrevStart, nPrevEnd - nPrevStart);
						sCategoryPage += ParseCategory(sNextCategoryPage, progressForm);
					}
				}

				// The motors site is fetched only for Canada and the USA; its records get the '*'
				// marker inside ParseCategory.
				if(m_theMainForm.m_theCountry == Country.Canada || m_theMainForm.m_theCountry == Country.USA)
				{
					progressForm.m_progressBar.PerformStep();
					progressForm.m_progressStatusLabel.Text = "Loading categories from eBay Motors...";
					progressForm.Refresh();
					sCategoryPage += ParseCategory("http://listings.ebaymotors.com/aw/plistings/list/categories.html", progressForm);
				}
				
				//add date and num categories to file
				sCategoryPage = DateTime.Now.ToShortDateString() + "\n" + m_nCategories + "\n" + sCategoryPage;

				//now save file
				progressForm.m_progressBar.PerformStep();
				progressForm.m_progressStatusLabel.Text = "Saving to disk...";
				progressForm.Refresh();
				// The file is overwritten as ASCII in the layout DoLoad expects: date, count, then
				// each record's three lines.
				StreamWriter writer = new StreamWriter(Constants.FILE_CATEGORIES, false, Encoding.ASCII);
				writer.Write(sCategoryPage);
				writer.Flush();
				writer.Close();

				//now reload
				SetTreeLabel();
				progressForm.m_progressBar.PerformStep();
				progressForm.m_progressStatusLabel.Text = "Reloading from disk...";
				progressForm.Refresh();
				// DoLoad builds new tables and clears the trees' state from the new file; every
				// downloaded record carries '^', so the global list starts fully checked.
				DoLoad();

				//close
				m_catLabel.Text = "";
				progressForm.Close();
			}
			catch(Exception ex)
			{
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=RefreshCategories]" + "[ExceptionMessage=" + ex.Message + "]");
				if (progressForm != null) progressForm.Close();
			}

			this.Enabled = true;
			// In the screening modes OK stays the only way out, so it is enabled again here; in
			// None it waits for a new selection.
			if(m_enumSelectCategoryMode != SelectCategoryMode.None)
			{
				m_OKButton.Enabled = true;
			}
		}
	
		/// <summary>
		/// Sets the category tree label based on the country
		/// </summary>
		private void SetTreeLabel()
		{
			try
			{
				// Adds the current country to the label and repaints it at once, since this also
				// runs in the middle of a refresh.
				m_treeLabel.Text = "eBay Category Tree (" + m_theMainForm.m_theCountry + ")";
				m_treeLabel.Refresh();
			}
			catch(Exception e)
			{			
				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=SetTreeLabel]" + "[ExceptionMessage=" + e.Message + "]");
			}
		}

		/// <summary>
		/// Downloads a category page and turns it into category records
		/// </summary>
		//NOTE:
		//ALL CATEGORIES ARE ALPHABETIZED IN THE HTML FILE!!!
		private string ParseCategory(string a_sCategoryLink, ProgressForm a_progressForm)
		{
			// Stays empty if the page fails to parse, so a failed page adds no records to the
			// file.
			string retString = "";

			try
			{
				bool bEbayMotors = false;
				// Holds the latest category number seen at each nesting level; a record's parent
				// is the entry one level up. Nesting beyond index 9 throws, and the catch discards
				// the page.
				string[] parents = new string[10];

				//this may be an ebay motors category
				if(a_sCategoryLink.IndexOf("ebaymotors") > 0)
				{
					// IndexOf returns a value above 0 only when "ebaymotors" appears after the
					// start of the link.
					bEbayMotors = true;
				}

				// Make the request
				string html = m_theMainForm.DoWebRequest(a_sCategoryLink.ToLower(), false);
				// These replacements normalise spacing and entities so that an entry reads
				// "Name(#number)" with no space before the parenthesis.
				html = html.Replace("&nbsp", "");
				html = html.Replace("<!--L-->", "");
				html = html.Replace("# ", "#");
				html = html.Replace(" (", "(");
				html = html.Replace("&amp;", "&");

				//parse top level category
				int nLevel = 0;
				// The first "(#" on the page is the top-level category. Its number lies between
				// "(#" and ")", and its name between the preceding ">" and "(#". For example,
				// "<b>Antiques(#20081)" gives "20081" and "Antiques".
				int nStart = html.IndexOf("(#");
				int nEnd	 = html.IndexOf(")", nStart);
				string sCategoryNumber = html.Substring(nStart+2, nEnd-(nStart+2));
				nEnd		= html.LastIndexOf(">", nStart);
				string sCategoryName = html.Substring(nEnd+1, nStart-(nEnd+1));

				//handle ebay motors
				if(bEbayMotors == true) sCategoryName = '*' + sCategoryName;

				// Each record is written as three lines with the '^' marker, so every downloaded
				// category starts checked in the global list.
				retString += "^" + sCategoryName + "\n";
				retString += sCategoryNumber + "\n";
				retString += "Top\n";
				m_nCategories++;
				parents[nLevel] = sCategoryNumber;

				//go on to parse the rest
				nStart = html.IndexOf("<ul>", nStart);
				// Lines after the first "<ul>" are at level 1, the children of the top-level
				// category at parents[0].
				nLevel++;
				while(true)
				{
					//find next line
					nStart = html.IndexOf("\n", nStart)+1;
					nEnd   = html.IndexOf("\n", nStart);
					// The page is read line by line: "<ul>" goes one level deeper, "</ul>" goes
					// back one level, a line containing "(#" is a category, and "</table>" ends
					// the page.
					string sLine = html.Substring(nStart, nEnd-nStart);

					//if this is an indent
					if(sLine.IndexOf("<ul>") >= 0)
					{
						nLevel++;
					}
					//else an outdent
					else if(sLine.IndexOf("</ul>") >= 0)
					{
						nLevel--;
					}
					//else a new category
					else if(sLine.IndexOf("(#") >= 0)
					{
						int nLineStart		= sLine.IndexOf("(#");
						int nLineEnd		= sLine.IndexOf(")", nLineStart);
						sCategoryNumber		= sLine.Substring(nLineStart+2, nLineEnd-(nLineStart+2));
						// Plain text before "(#" is the name. Otherwise the leading tag is
						// skipped, plus a second one right after it; for example,
						// "<b><i>Coins(#11116)" skips both tags and gives "Coins".
						if(sLine[0] != '<')
						{
							sCategoryName = sLine.Substring(0, nLineStart);
						}
						else
						{
							//bold and italics are different based on level
							nLineEnd = sLine.IndexOf(">") + 1;

							//all levels above 0 have 2 more layers of formatting
							if(sLine[nLineEnd] == '<')
							{
								nLineEnd = sLine.IndexOf(">", nLineEnd) + 1;
							}

							sCategoryName = sLine.Substring(nLineEnd, nLineStart-nLineEnd);
						}

						//handle ebay motors
						if(bEbayMotors == true) sCategoryName = '*' + sCategoryName;

						retString += "^" + sCategoryName + "\n";
						retString += sCategoryNumber + "\n";
						// The parent is the latest number seen one level up; this entry then
						// becomes the parent for anything nested under it.
						retString += parents[nLevel-1] + "\n";
						parents[nLevel] = sCategoryNumber;
						m_nCategories++;
						// Shows each name as it is found; the label is repainted at once because
						// the download blocks the message loop.
						m_catLabel.Text = sCategoryName.TrimStart('*');
						m_catLabel.Refresh();
					}
					//else done because we hit the end
					else if(sLine.IndexOf("</table>") >= 0)
					{
						break;
					}
					
				}
				
				// Repaints this form, the progress form and the main form after each page, since
				// no messages are processed during the work.
				Update();
				a_progressForm.Update();
				m_theMainForm.Update();
			}
			catch(Exception e)
			{
				// Any failure discards the whole page's text, and RefreshCategories carries on
				// with the next page.
				retString = "";

				//log it
				m_theMainForm.ExceptionLog("[Class=SelectCategoryForm][Method=ParseCategory]" + "[ExceptionMessage=" + e.Message + "]");
			}

			return retString;
		}

		#endregion
	}
}
