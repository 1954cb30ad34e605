namespace UIComponents.Panels {
    partial class PanelTreeviewFiltered {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.textBox_Filter = new System.Windows.Forms.TextBox();
            this.treeView_Content = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // textBox_Filter
            // 
            this.textBox_Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox_Filter.Location = new System.Drawing.Point(0, 0);
            this.textBox_Filter.Name = "textBox_Filter";
            this.textBox_Filter.Size = new System.Drawing.Size(150, 20);
            this.textBox_Filter.TabIndex = 0;
            this.textBox_Filter.TextChanged += new System.EventHandler(this.textBox_Filter_TextChanged);
            // 
            // treeView_Content
            // 
            this.treeView_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Content.Location = new System.Drawing.Point(0, 20);
            this.treeView_Content.Name = "treeView_Content";
            this.treeView_Content.ShowNodeToolTips = true;
            this.treeView_Content.Size = new System.Drawing.Size(150, 180);
            this.treeView_Content.TabIndex = 1;
            this.treeView_Content.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_Content_ItemDrag);
            // 
            // PanelTreeviewFiltered
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView_Content);
            this.Controls.Add(this.textBox_Filter);
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "PanelTreeviewFiltered";
            this.Size = new System.Drawing.Size(150, 200);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_Filter;
        private System.Windows.Forms.TreeView treeView_Content;
    }
}
