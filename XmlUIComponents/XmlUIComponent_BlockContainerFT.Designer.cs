namespace XmlUIComponents
{
    partial class XmlUIComponent_BlockContainerFT
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_GlobalControls = new System.Windows.Forms.TableLayoutPanel();
            this.button_MinimizeMaximize = new System.Windows.Forms.Button();
            this.panel_DynamicContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.panelSequenceControlFT_Blocks = new UIComponents.Panels.PanelSequenceControlFT();
            this.tableLayoutPanel_GlobalControls.SuspendLayout();
            this.panel_DynamicContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_GlobalControls
            // 
            this.tableLayoutPanel_GlobalControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_GlobalControls.ColumnCount = 4;
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_GlobalControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.button_MinimizeMaximize, 1, 0);
            this.tableLayoutPanel_GlobalControls.Controls.Add(this.panelSequenceControlFT_Blocks, 3, 0);
            this.tableLayoutPanel_GlobalControls.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_GlobalControls.Name = "tableLayoutPanel_GlobalControls";
            this.tableLayoutPanel_GlobalControls.RowCount = 1;
            this.tableLayoutPanel_GlobalControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_GlobalControls.Size = new System.Drawing.Size(673, 32);
            this.tableLayoutPanel_GlobalControls.TabIndex = 3;
            // 
            // button_MinimizeMaximize
            // 
            this.button_MinimizeMaximize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MinimizeMaximize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_MinimizeMaximize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_MinimizeMaximize.Location = new System.Drawing.Point(8, 5);
            this.button_MinimizeMaximize.Margin = new System.Windows.Forms.Padding(0);
            this.button_MinimizeMaximize.Name = "button_MinimizeMaximize";
            this.button_MinimizeMaximize.Size = new System.Drawing.Size(21, 21);
            this.button_MinimizeMaximize.TabIndex = 1;
            this.button_MinimizeMaximize.Text = "-";
            this.button_MinimizeMaximize.UseVisualStyleBackColor = true;
            this.button_MinimizeMaximize.Visible = false;
            this.button_MinimizeMaximize.Click += new System.EventHandler(this.button_MinimizeMaximize_Click);
            // 
            // panel_DynamicContent
            // 
            this.panel_DynamicContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_DynamicContent.AutoScroll = true;
            this.panel_DynamicContent.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DynamicContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_DynamicContent.Controls.Add(this.tableLayoutPanel_Controls);
            this.panel_DynamicContent.Location = new System.Drawing.Point(3, 37);
            this.panel_DynamicContent.Margin = new System.Windows.Forms.Padding(0);
            this.panel_DynamicContent.Name = "panel_DynamicContent";
            this.panel_DynamicContent.Size = new System.Drawing.Size(673, 86);
            this.panel_DynamicContent.TabIndex = 3;
            // 
            // tableLayoutPanel_Controls
            // 
            this.tableLayoutPanel_Controls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Controls.AutoSize = true;
            this.tableLayoutPanel_Controls.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel_Controls.ColumnCount = 1;
            this.tableLayoutPanel_Controls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Controls.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Controls.Name = "tableLayoutPanel_Controls";
            this.tableLayoutPanel_Controls.RowCount = 1;
            this.tableLayoutPanel_Controls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(669, 10);
            this.tableLayoutPanel_Controls.TabIndex = 0;
            // 
            // panelSequenceControlFT_Blocks
            // 
            this.panelSequenceControlFT_Blocks.Location = new System.Drawing.Point(436, 3);
            this.panelSequenceControlFT_Blocks.Name = "panelSequenceControlFT_Blocks";
            this.panelSequenceControlFT_Blocks.SequenceController = null;
            this.panelSequenceControlFT_Blocks.Size = new System.Drawing.Size(234, 26);
            this.panelSequenceControlFT_Blocks.TabIndex = 2;
            // 
            // XmlUIComponent_BlockContainerFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_GlobalControls);
            this.Controls.Add(this.panel_DynamicContent);
            this.Name = "XmlUIComponent_BlockContainerFT";
            this.Size = new System.Drawing.Size(679, 123);
            this.tableLayoutPanel_GlobalControls.ResumeLayout(false);
            this.panel_DynamicContent.ResumeLayout(false);
            this.panel_DynamicContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_DynamicContent;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Controls;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_GlobalControls;
        private System.Windows.Forms.Button button_MinimizeMaximize;
        private UIComponents.Panels.PanelSequenceControlFT panelSequenceControlFT_Blocks;
    }
}
