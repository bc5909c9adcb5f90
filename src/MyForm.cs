/*
 * A fixed-size Windows Forms window lets the user pick a file with modified handling data and a
 * target handling.meta, then choose vehicles and variables to replace or add through four checked
 * lists. InitializeComponent builds the two tabs, places the controls and wires every event. The
 * two Select buttons pass the chosen path to openF1 or openF2 with true. Each Mark all or Unmark
 * all button sets the check state of every item in its own list. A right-click on one of the three
 * vehicle lists stores that list and the item index in currentCLB and currentSelectedInCLB, then
 * shows a menu whose shared handlers act on those fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace HandlingMergerV
{
	public partial class MyForm : Form
	{
		private Label label1;
		private Label label2;
		private Button SelectMod;
		private Button SelectHandling;
		private Label DirF1;
		private Label DirF2;
		private CheckedListBox CommonList;
		private Button SelectAll;
		private Button UnselectAll;
		private CheckedListBox CommonVarList;
		private Button UnselectAllVar;
		private Button SelectAllVar;
		private Button Merge;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private TabPage tabPage2;
		private GroupBox groupBox3;
		private Button UnselectAllInsert;
		private CheckedListBox UncommonList;
		private Button SelectAllInsert;
		private Label label3;
		private Label label7;
		private Label label6;
		private Button Insert;
		private Label label4;
		private GroupBox groupBox4;
		private Button UnselectAllVarVar;
		private Button SelectAllVarVar;
		private Button UnselectAllVarVeh;
		private Button SelectAllVarVeh;
		private Button InsertVar;
		private Label label5;
		private CheckedListBox UncommonVarVar;
		private CheckedListBox UncommonVarVehicles;
		
		//Stuff used in MarkAll bottons to decide which CLB to mark/unmark
		private CheckedListBox currentCLB;
		/// <summary>
		/// Holds -1 when the right-click hit no item. It is written before the -1 check, so it
		/// changes even when no menu appears.
		/// </summary>
		private int currentSelectedInCLB;

		private Container components;

		public MyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// components is released only when disposing is true and the field is not null;
		/// base.Dispose then releases the form and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on every container before bounds are set, so the form lays out once
		/// at the end rather than after each property. MinimumSize and MaximumSize are both
		/// 900x530, so the window cannot be resized.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MyForm));
			label1 = new Label();
			label2 = new Label();
			SelectMod = new Button();
			SelectHandling = new Button();
			DirF1 = new Label();
			DirF2 = new Label();
			CommonList = new CheckedListBox();
			SelectAll = new Button();
			UnselectAll = new Button();
			CommonVarList = new CheckedListBox();
			UnselectAllVar = new Button();
			SelectAllVar = new Button();
			Merge = new Button();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			label3 = new Label();
			groupBox2 = new GroupBox();
			groupBox1 = new GroupBox();
			tabPage2 = new TabPage();
			groupBox4 = new GroupBox();
			UnselectAllVarVar = new Button();
			SelectAllVarVar = new Button();
			UnselectAllVarVeh = new Button();
			SelectAllVarVeh = new Button();
			InsertVar = new Button();
			label5 = new Label();
			UncommonVarVar = new CheckedListBox();
			UncommonVarVehicles = new CheckedListBox();
			label4 = new Label();
			groupBox3 = new GroupBox();
			label7 = new Label();
			UncommonList = new CheckedListBox();
			SelectAllInsert = new Button();
			Insert = new Button();
			UnselectAllInsert = new Button();
			label6 = new Label();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			tabPage2.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox3.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 35);
			label1.MaximumSize = new Size(160, 0);
			label1.Name = "label1";
			label1.Size = new Size(158, 26);
			label1.TabIndex = 0;
			label1.Text = "Select the file with the modified handling data to retrieve:";
			label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(451, 37);
			label2.MaximumSize = new Size(170, 0);
			label2.Name = "label2";
			label2.Size = new Size(170, 26);
			label2.TabIndex = 1;
			label2.Text = "Select the handling.meta file that will receive modded handling data:";
			label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// SelectMod
			// 
			SelectMod.Cursor = Cursors.Hand;
			SelectMod.FlatStyle = FlatStyle.System;
			SelectMod.ForeColor = SystemColors.ControlText;
			SelectMod.Location = new Point(184, 34);
			SelectMod.Name = "SelectMod";
			SelectMod.Size = new Size(105, 29);
			SelectMod.TabIndex = 2;
			SelectMod.Text = "Select";
			SelectMod.UseVisualStyleBackColor = false;
			SelectMod.Click += SelectMod_Click;
			// 
			// SelectHandling
			// 
			SelectHandling.BackColor = SystemColors.ControlLight;
			SelectHandling.Cursor = Cursors.Hand;
			SelectHandling.FlatStyle = FlatStyle.System;
			SelectHandling.ForeColor = SystemColors.ActiveCaptionText;
			SelectHandling.Location = new Point(625, 34);
			SelectHandling.Name = "SelectHandling";
			SelectHandling.Size = new Size(105, 29);
			SelectHandling.TabIndex = 3;
			SelectHandling.Text = "Select";
			SelectHandling.UseVisualStyleBackColor = false;
			SelectHandling.Click += SelectHandling_Click;
			// 
			// DirF1
			// 
			DirF1.AutoSize = true;
			DirF1.Location = new Point(5, 72);
			DirF1.MaximumSize = new Size(430, 13);
			DirF1.MinimumSize = new Size(430, 13);
			DirF1.Name = "DirF1";
			DirF1.Size = new Size(430, 13);
			DirF1.TabIndex = 7;
			DirF1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// DirF2
			// 
			DirF2.AutoSize = true;
			DirF2.Location = new Point(440, 72);
			DirF2.MaximumSize = new Size(440, 13);
			DirF2.MinimumSize = new Size(440, 13);
			DirF2.Name = "DirF2";
			DirF2.Size = new Size(440, 13);
			DirF2.TabIndex = 8;
			DirF2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// CommonList
			// 
			CommonList.CheckOnClick = true;
			CommonList.Cursor = Cursors.Hand;
			CommonList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
									   GraphicsUnit.Point, 0);
			CommonList.ForeColor = SystemColors.InfoText;
			CommonList.FormattingEnabled = true;
			CommonList.Location = new Point(7, 44);
			CommonList.Name = "CommonList";
			CommonList.Size = new Size(344, 304);
			CommonList.TabIndex = 2;
			CommonList.MouseDown += CommonList_MouseDown;
			// 
			// SelectAll
			// 
			SelectAll.Cursor = Cursors.Hand;
			SelectAll.FlatStyle = FlatStyle.System;
			SelectAll.Location = new Point(219, 17);
			SelectAll.Name = "SelectAll";
			SelectAll.Size = new Size(65, 25);
			SelectAll.TabIndex = 4;
			SelectAll.Text = "Mark all";
			SelectAll.UseVisualStyleBackColor = true;
			SelectAll.Click += SelectAll_Click;
			// 
			// UnselectAll
			// 
			UnselectAll.Cursor = Cursors.Hand;
			UnselectAll.FlatStyle = FlatStyle.System;
			UnselectAll.Location = new Point(286, 17);
			UnselectAll.Name = "UnselectAll";
			UnselectAll.Size = new Size(65, 25);
			UnselectAll.TabIndex = 5;
			UnselectAll.Text = "Unmark all";
			UnselectAll.UseVisualStyleBackColor = true;
			UnselectAll.Click += UnselectAll_Click;
			// 
			// CommonVarList
			// 
			CommonVarList.CheckOnClick = true;
			CommonVarList.Cursor = Cursors.Hand;
			CommonVarList.FormattingEnabled = true;
			CommonVarList.Location = new Point(8, 44);
			CommonVarList.Name = "CommonVarList";
			CommonVarList.Size = new Size(350, 304);
			CommonVarList.TabIndex = 6;
			// 
			// UnselectAllVar
			// 
			UnselectAllVar.Cursor = Cursors.Hand;
			UnselectAllVar.FlatStyle = FlatStyle.System;
			UnselectAllVar.Location = new Point(293, 17);
			UnselectAllVar.Name = "UnselectAllVar";
			UnselectAllVar.Size = new Size(65, 25);
			UnselectAllVar.TabIndex = 8;
			UnselectAllVar.Text = "Unmark all";
			UnselectAllVar.UseVisualStyleBackColor = true;
			UnselectAllVar.Click += UnselectAllVar_Click;
			// 
			// SelectAllVar
			// 
			SelectAllVar.Cursor = Cursors.Hand;
			SelectAllVar.FlatStyle = FlatStyle.System;
			SelectAllVar.Location = new Point(226, 17);
			SelectAllVar.Name = "SelectAllVar";
			SelectAllVar.Size = new Size(65, 25);
			SelectAllVar.TabIndex = 9;
			SelectAllVar.Text = "Mark all";
			SelectAllVar.UseVisualStyleBackColor = true;
			SelectAllVar.Click += SelectAllVar_Click;
			// 
			// Merge
			// 
			Merge.BackColor = SystemColors.ControlLight;
			Merge.BackgroundImageLayout = ImageLayout.Center;
			Merge.Cursor = Cursors.Hand;
			Merge.FlatStyle = FlatStyle.System;
			Merge.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
								  GraphicsUnit.Point, 0);
			Merge.Location = new Point(748, 309);
			Merge.Name = "Merge";
			Merge.Size = new Size(100, 45);
			Merge.TabIndex = 0;
			Merge.Text = "Replace!";
			Merge.UseVisualStyleBackColor = false;
			Merge.Click += Merge_Click;
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Location = new Point(8, 93);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(872, 394);
			tabControl1.TabIndex = 16;
			// 
			// tabPage1
			// 
			tabPage1.BackColor = Color.Transparent;
			tabPage1.Controls.Add(label3);
			tabPage1.Controls.Add(groupBox2);
			tabPage1.Controls.Add(groupBox1);
			tabPage1.Controls.Add(Merge);
			tabPage1.Location = new Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3);
			tabPage1.Size = new Size(864, 368);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Replace Options";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular,
								   GraphicsUnit.Point, 0);
			label3.ForeColor = Color.Black;
			label3.Location = new Point(743, 16);
			label3.MaximumSize = new Size(115, 0);
			label3.Name = "label3";
			label3.Size = new Size(109, 135);
			label3.TabIndex = 12;
			label3.Text =
				"The vehicles or variables on the file with modified handling data that are not on some of these list may be found in \"Add Options\" tab.";
			label3.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(UnselectAllVar);
			groupBox2.Controls.Add(SelectAllVar);
			groupBox2.Controls.Add(CommonVarList);
			groupBox2.Location = new Point(369, 6);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(364, 356);
			groupBox2.TabIndex = 11;
			groupBox2.TabStop = false;
			groupBox2.Text = "Variables to replace";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(CommonList);
			groupBox1.Controls.Add(UnselectAll);
			groupBox1.Controls.Add(SelectAll);
			groupBox1.Location = new Point(6, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(357, 356);
			groupBox1.TabIndex = 10;
			groupBox1.TabStop = false;
			groupBox1.Text = "Vehicles to replace";
			// 
			// tabPage2
			// 
			tabPage2.BackColor = Color.Transparent;
			tabPage2.Controls.Add(groupBox4);
			tabPage2.Controls.Add(label4);
			tabPage2.Controls.Add(groupBox3);
			tabPage2.Location = new Point(4, 22);
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new Padding(3);
			tabPage2.Size = new Size(864, 368);
			tabPage2.TabIndex = 1;
			tabPage2.Text = "Add Options";
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(UnselectAllVarVar);
			groupBox4.Controls.Add(SelectAllVarVar);
			groupBox4.Controls.Add(UnselectAllVarVeh);
			groupBox4.Controls.Add(SelectAllVarVeh);
			groupBox4.Controls.Add(InsertVar);
			groupBox4.Controls.Add(label5);
			groupBox4.Controls.Add(UncommonVarVar);
			groupBox4.Controls.Add(UncommonVarVehicles);
			groupBox4.Location = new Point(363, 21);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new Size(494, 341);
			groupBox4.TabIndex = 14;
			groupBox4.TabStop = false;
			groupBox4.Text = "Variables to add";
			// 
			// UnselectAllVarVar
			// 
			UnselectAllVarVar.Cursor = Cursors.Hand;
			UnselectAllVarVar.Location = new Point(421, 17);
			UnselectAllVarVar.Name = "UnselectAllVarVar";
			UnselectAllVarVar.Size = new Size(65, 25);
			UnselectAllVarVar.TabIndex = 20;
			UnselectAllVarVar.Text = "Unmark all";
			UnselectAllVarVar.UseVisualStyleBackColor = true;
			UnselectAllVarVar.Click += UnselectAllVarVar_Click;
			// 
			// SelectAllVarVar
			// 
			SelectAllVarVar.Cursor = Cursors.Hand;
			SelectAllVarVar.Location = new Point(354, 17);
			SelectAllVarVar.Name = "SelectAllVarVar";
			SelectAllVarVar.Size = new Size(65, 25);
			SelectAllVarVar.TabIndex = 19;
			SelectAllVarVar.Text = "Mark all";
			SelectAllVarVar.UseVisualStyleBackColor = true;
			SelectAllVarVar.Click += SelectAllVarVar_Click;
			// 
			// UnselectAllVarVeh
			// 
			UnselectAllVarVeh.Cursor = Cursors.Hand;
			UnselectAllVarVeh.Location = new Point(179, 17);
			UnselectAllVarVeh.Name = "UnselectAllVarVeh";
			UnselectAllVarVeh.Size = new Size(65, 25);
			UnselectAllVarVeh.TabIndex = 17;
			UnselectAllVarVeh.Text = "Unmark all";
			UnselectAllVarVeh.UseVisualStyleBackColor = true;
			UnselectAllVarVeh.Click += UnselectAllVarVeh_Click;
			// 
			// SelectAllVarVeh
			// 
			SelectAllVarVeh.Cursor = Cursors.Hand;
			SelectAllVarVeh.Location = new Point(112, 17);
			SelectAllVarVeh.Name = "SelectAllVarVeh";
			SelectAllVarVeh.Size = new Size(65, 25);
			SelectAllVarVeh.TabIndex = 17;
			SelectAllVarVeh.Text = "Mark all";
			SelectAllVarVeh.UseVisualStyleBackColor = true;
			SelectAllVarVeh.Click += SelectAllVarVeh_Click;
			// 
			// InsertVar
			// 
			InsertVar.Cursor = Cursors.Hand;
			InsertVar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
									  GraphicsUnit.Point, 0);
			InsertVar.Location = new Point(396, 288);
			InsertVar.Name = "InsertVar";
			InsertVar.Size = new Size(90, 45);
			InsertVar.TabIndex = 18;
			InsertVar.Text = "Add!";
			InsertVar.UseVisualStyleBackColor = true;
			InsertVar.Click += InsertVar_Click;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular,
								   GraphicsUnit.Point, 0);
			label5.ForeColor = Color.Black;
			label5.Location = new Point(251, 260);
			label5.MaximumSize = new Size(130, 0);
			label5.Name = "label5";
			label5.Size = new Size(127, 75);
			label5.TabIndex = 17;
			label5.Text =
				"The variables above are only in the file with modified handling mod for the vehicles specified at left.";
			label5.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// UncommonVarVar
			// 
			UncommonVarVar.CheckOnClick = true;
			UncommonVarVar.Cursor = Cursors.Hand;
			UncommonVarVar.FormattingEnabled = true;
			UncommonVarVar.Location = new Point(248, 44);
			UncommonVarVar.Name = "UncommonVarVar";
			UncommonVarVar.Size = new Size(238, 214);
			UncommonVarVar.TabIndex = 1;
			// 
			// UncommonVarVehicles
			// 
			UncommonVarVehicles.CheckOnClick = true;
			UncommonVarVehicles.Cursor = Cursors.Hand;
			UncommonVarVehicles.FormattingEnabled = true;
			UncommonVarVehicles.Location = new Point(7, 44);
			UncommonVarVehicles.Name = "UncommonVarVehicles";
			UncommonVarVehicles.Size = new Size(237, 289);
			UncommonVarVehicles.TabIndex = 0;
			UncommonVarVehicles.MouseDown += UncommonVarVehicles_MouseDown;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
								   GraphicsUnit.Point, 0);
			label4.ForeColor = Color.Black;
			label4.Location = new Point(12, 3);
			label4.MaximumSize = new Size(840, 0);
			label4.MinimumSize = new Size(840, 0);
			label4.Name = "label4";
			label4.Size = new Size(840, 13);
			label4.TabIndex = 13;
			label4.Text =
				"Add incompatible data may cause crashes in the game. Sometimes an updated gameconfig.xml mod is needed.";
			label4.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(label7);
			groupBox3.Controls.Add(UncommonList);
			groupBox3.Controls.Add(SelectAllInsert);
			groupBox3.Controls.Add(Insert);
			groupBox3.Controls.Add(UnselectAllInsert);
			groupBox3.Location = new Point(6, 21);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(351, 341);
			groupBox3.TabIndex = 0;
			groupBox3.TabStop = false;
			groupBox3.Text = "Vehicles to add";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular,
								   GraphicsUnit.Point, 0);
			label7.ForeColor = Color.Black;
			label7.Location = new Point(251, 16);
			label7.MaximumSize = new Size(95, 0);
			label7.Name = "label7";
			label7.Size = new Size(95, 120);
			label7.TabIndex = 16;
			label7.Text =
				"Here are the vehicles found on the file with your modified handling data but not in the handling.meta that will receive mods.";
			label7.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// UncommonList
			// 
			UncommonList.CheckOnClick = true;
			UncommonList.Cursor = Cursors.Hand;
			UncommonList.FormattingEnabled = true;
			UncommonList.Location = new Point(7, 44);
			UncommonList.Name = "UncommonList";
			UncommonList.Size = new Size(239, 289);
			UncommonList.TabIndex = 0;
			UncommonList.MouseDown += UncommonList_MouseDown;
			// 
			// SelectAllInsert
			// 
			SelectAllInsert.Cursor = Cursors.Hand;
			SelectAllInsert.Location = new Point(114, 17);
			SelectAllInsert.Name = "SelectAllInsert";
			SelectAllInsert.Size = new Size(65, 25);
			SelectAllInsert.TabIndex = 1;
			SelectAllInsert.Text = "Mark all";
			SelectAllInsert.UseVisualStyleBackColor = true;
			SelectAllInsert.Click += SelectAllInsert_Click;
			// 
			// Insert
			// 
			Insert.Cursor = Cursors.Hand;
			Insert.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
								   GraphicsUnit.Point, 0);
			Insert.Location = new Point(253, 289);
			Insert.Name = "Insert";
			Insert.Size = new Size(90, 45);
			Insert.TabIndex = 14;
			Insert.Text = "Add!";
			Insert.UseVisualStyleBackColor = true;
			Insert.Click += Insert_Click;
			// 
			// UnselectAllInsert
			// 
			UnselectAllInsert.Cursor = Cursors.Hand;
			UnselectAllInsert.Location = new Point(181, 17);
			UnselectAllInsert.Name = "UnselectAllInsert";
			UnselectAllInsert.Size = new Size(65, 25);
			UnselectAllInsert.TabIndex = 2;
			UnselectAllInsert.Text = "Unmark all";
			UnselectAllInsert.UseVisualStyleBackColor = true;
			UnselectAllInsert.Click += UnselectAllInsert_Click;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular,
								   GraphicsUnit.Point, 0);
			label6.ForeColor = Color.Red;
			label6.Location = new Point(2, 9);
			label6.MaximumSize = new Size(880, 0);
			label6.MinimumSize = new Size(880, 0);
			label6.Name = "label6";
			label6.Size = new Size(880, 15);
			label6.TabIndex = 15;
			label6.Text =
				"Actions here are not reversible. Backup your handling.meta before anything!";
			label6.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// MyForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			ClientSize = new Size(884, 491);
			Controls.Add(tabControl1);
			Controls.Add(label6);
			Controls.Add(DirF2);
			Controls.Add(DirF1);
			Controls.Add(SelectHandling);
			Controls.Add(SelectMod);
			Controls.Add(label2);
			Controls.Add(label1);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximumSize = new Size(900, 530);
			MinimumSize = new Size(900, 530);
			Name = "MyForm";
			Text = "Handling Merger V";
			Load += MyForm_Load;
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			tabPage2.ResumeLayout(false);
			tabPage2.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#region Functions from buttons
		private void SelectMod_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog1 = new OpenFileDialog();
			fileDialog1.Title = "Select the file with the modified handling data to retrieve";
			fileDialog1.ShowDialog(); //Open a dialog to select a file of any type
			string XMLDir = fileDialog1.FileName;
			openF1(XMLDir, true);
		}

		private void SelectHandling_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog1 = new OpenFileDialog();
			fileDialog1.Title = "Select the handling.meta file that will receive modded handling data";
			fileDialog1.ShowDialog(); //Open a dialog to select a file of any type
			string handlingDir = fileDialog1.FileName;
			openF2(handlingDir, true);
		}

		/// <summary>
		/// The count is read once and each index from 0 to count-1 is checked. For example, 3 items
		/// gives indices 0, 1 and 2. An empty list runs no iterations.
		/// </summary>
		private void SelectAll_Click(object sender, EventArgs e)
		{
			int j = CommonList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				CommonList.SetItemChecked(i, true);
			}
		}

		private void UnselectAll_Click(object sender, EventArgs e)
		{
			int j = CommonList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				CommonList.SetItemChecked(i, false);
			}
		}

		private void MyForm_Load(object sender, EventArgs e)
		{
		}

		private void UnselectAllVar_Click(object sender, EventArgs e)
		{
			int j = CommonVarList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				CommonVarList.SetItemChecked(i, false);
			}
		}

		private void SelectAllVar_Click(object sender, EventArgs e)
		{
			int j = CommonVarList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				CommonVarList.SetItemChecked(i, true);
			}
		}
		
		private void UnselectAllInsert_Click(object sender, EventArgs e)
		{
			int j = UncommonList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonList.SetItemChecked(i, false);
			}
		}
		private void SelectAllInsert_Click(object sender, EventArgs e)
		{
			int j = UncommonList.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonList.SetItemChecked(i, true);
			}
		}
		private void SelectAllVarVeh_Click(object sender, EventArgs e)
		{
			int j = UncommonVarVehicles.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonVarVehicles.SetItemChecked(i, true);
			}
		}

		private void UnselectAllVarVeh_Click(object sender, EventArgs e)
		{
			int j = UncommonVarVehicles.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonVarVehicles.SetItemChecked(i, false);
			}
		}

		private void SelectAllVarVar_Click(object sender, EventArgs e)
		{
			int j = UncommonVarVar.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonVarVar.SetItemChecked(i, true);
			}
		}

		private void UnselectAllVarVar_Click(object sender, EventArgs e)
		{
			int j = UncommonVarVar.Items.Count;
			for (int i = 0; i < j; i++)
			{
				UncommonVarVar.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// MousePosition is in screen coordinates. It is converted to list coordinates for
		/// IndexFromPoint, and separately to form coordinates because Show positions the menu
		/// relative to this form.
		/// </summary>
		private void CommonList_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				Point mp = MousePosition;
				Point cp = CommonList.PointToClient(mp); // Convert the screen point to client point
				
				// IndexFromPoint returns -1 when the point lies on empty space below the last
				// item.
				int selectedIndex = CommonList.IndexFromPoint(cp);
				currentSelectedInCLB = selectedIndex;
				currentCLB = CommonList;
				if(selectedIndex != -1)
				{
					ContextMenu m = new ContextMenu();
					m.MenuItems.Add("Mark all from this category", new EventHandler(CommonList_LeftMarkClick));
					m.MenuItems.Add("Unmark all from this category", new EventHandler(CommonList_LeftUnmarkClick));
					Point ep = PointToClient(mp); // Convert the screen point to client point
					m.Show(this, ep);
				}
			}
		}
		/// <summary>
		/// Works the same as CommonList_MouseDown and reuses the same menu handlers; only the list
		/// stored in currentCLB differs.
		/// </summary>
		private void UncommonList_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				Point mp = MousePosition;
				Point cp = UncommonList.PointToClient(mp); // Convert the screen point to client point
				int selectedIndex = UncommonList.IndexFromPoint(cp);
				currentSelectedInCLB = selectedIndex;
				currentCLB = UncommonList;
				if(selectedIndex != -1)
				{
					ContextMenu m = new ContextMenu();
					m.MenuItems.Add("Mark all from this category", new EventHandler(CommonList_LeftMarkClick));
					m.MenuItems.Add("Unmark all from this category", new EventHandler(CommonList_LeftUnmarkClick));
					Point ep = PointToClient(mp); // Convert the screen point to client point
					m.Show(this, ep);
				}
			}
		}
		/// <summary>
		/// The same pattern applies to the vehicles list of the Add Options variable group.
		/// CommonVarList and UncommonVarVar have no MouseDown handler, so they get no context menu.
		/// </summary>
		private void UncommonVarVehicles_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				Point mp = MousePosition;
				Point cp = UncommonVarVehicles.PointToClient(mp); // Convert the screen point to client point
				int selectedIndex = UncommonVarVehicles.IndexFromPoint(cp);
				currentSelectedInCLB = selectedIndex;
				currentCLB = UncommonVarVehicles;
				if(selectedIndex != -1)
				{
					ContextMenu m = new ContextMenu();
					m.MenuItems.Add("Mark all from this category", new EventHandler(CommonList_LeftMarkClick));
					m.MenuItems.Add("Unmark all from this category", new EventHandler(CommonList_LeftUnmarkClick));
					Point ep = PointToClient(mp); // Convert the screen point to client point
					m.Show(this, ep);
				}
			}
		}		
		#endregion
	}
}
