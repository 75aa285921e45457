namespace mivanor.agv4.configurator.daliforms.control103.optForm
{
    partial class DALI103SelectInstances
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node5");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node6");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node7");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Node8");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Node9");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Node0", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.lbPSTDVS = new System.Windows.Forms.Label();
            this.btnCLDATA = new System.Windows.Forms.Button();
            this.btnCANC = new System.Windows.Forms.Button();
            this.agList = new mivanor.agv4.configurator.util.AGTreeView();
            this.update = new mivanor.agv4.configurator.util.AGCheckBox();
            this.SuspendLayout();
            // 
            // lbPSTDVS
            // 
            this.lbPSTDVS.Location = new System.Drawing.Point(12, 9);
            this.lbPSTDVS.Name = "lbPSTDVS";
            this.lbPSTDVS.Size = new System.Drawing.Size(560, 40);
            this.lbPSTDVS.TabIndex = 0;
            this.lbPSTDVS.Text = "Please, select the input instances/units to clone to:";
            this.lbPSTDVS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCLDATA
            // 
            this.btnCLDATA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCLDATA.Location = new System.Drawing.Point(12, 287);
            this.btnCLDATA.Name = "btnCLDATA";
            this.btnCLDATA.Size = new System.Drawing.Size(140, 32);
            this.btnCLDATA.TabIndex = 20;
            this.btnCLDATA.Text = "Clone Data";
            this.btnCLDATA.UseVisualStyleBackColor = true;
            this.btnCLDATA.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCANC
            // 
            this.btnCANC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCANC.Location = new System.Drawing.Point(432, 287);
            this.btnCANC.Name = "btnCANC";
            this.btnCANC.Size = new System.Drawing.Size(140, 32);
            this.btnCANC.TabIndex = 30;
            this.btnCANC.Text = "Cancel";
            this.btnCANC.UseVisualStyleBackColor = true;
            this.btnCANC.Click += new System.EventHandler(this.button2_Click);
            // 
            // agList
            // 
            this.agList.BackColor = System.Drawing.Color.LightCyan;
            this.agList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.agList.CheckBoxList = new bool[] {
        false,
        true};
            this.agList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.agList.FullRowSelect = true;
            this.agList.HideSelection = false;
            this.agList.ItemHeight = 26;
            this.agList.Location = new System.Drawing.Point(12, 56);
            this.agList.Name = "agList";
            treeNode1.Name = "Instance 1";
            treeNode1.Text = "Node5";
            treeNode2.Name = "Node6";
            treeNode2.Text = "Node6";
            treeNode3.Name = "Node7";
            treeNode3.Text = "Node7";
            treeNode4.Name = "Node8";
            treeNode4.Text = "Node8";
            treeNode5.Name = "Node9";
            treeNode5.Text = "Node9";
            treeNode6.Name = "#B0 - Input Devices";
            treeNode6.Text = "Node0";
            this.agList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6});
            this.agList.ReadOnly = false;
            this.agList.RingColor = System.Drawing.Color.Red;
            this.agList.Size = new System.Drawing.Size(560, 184);
            this.agList.TabIndex = 2;
            // 
            // update
            // 
            this.update.EditableColor = System.Drawing.Color.LightCyan;
            this.update.FocusedColor = System.Drawing.Color.Transparent;
            this.update.FocusedRingColor = System.Drawing.Color.DarkOrange;
            this.update.LeftAlight = true;
            this.update.Location = new System.Drawing.Point(12, 246);
            this.update.Name = "update";
            this.update.ReadOnly = false;
            this.update.Size = new System.Drawing.Size(523, 20);
            this.update.TabIndex = 5;
            this.update.Text = "Upload the changes immediately.";
            this.update.TickColor = System.Drawing.SystemColors.ControlText;
            this.update.UseVisualStyleBackColor = true;
            // 
            // DALI103SelectInstances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(584, 331);
            this.Controls.Add(this.update);
            this.Controls.Add(this.btnCANC);
            this.Controls.Add(this.btnCLDATA);
            this.Controls.Add(this.agList);
            this.Controls.Add(this.lbPSTDVS);
            this.Font = new System.Drawing.Font("Microsoft JhengHei", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DALI103SelectInstances";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DALI103SelectInstances";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbPSTDVS;
        private mivanor.agv4.configurator.util.AGTreeView agList;
        private System.Windows.Forms.Button btnCLDATA;
        private System.Windows.Forms.Button btnCANC;
        public mivanor.agv4.configurator.util.AGCheckBox update;
    }
}
