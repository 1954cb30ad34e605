namespace XmlUIComponents
{
    partial class XmlUIComponent_Block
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
            if(disposing && (components != null))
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
            this.panelBlockLabel_Label = new XmlUIComponents.Panel_BlockLabel();
            this.panel_Content = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Controls = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBlockLabel_Label
            // 
            this.panelBlockLabel_Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBlockLabel_Label.Caption = "Block";
            this.panelBlockLabel_Label.DataControlPanel = null;
            this.panelBlockLabel_Label.Highlight = false;
            this.panelBlockLabel_Label.Hint = "";
            this.panelBlockLabel_Label.Location = new System.Drawing.Point(3, 3);
            this.panelBlockLabel_Label.Minimized = false;
            this.panelBlockLabel_Label.Name = "panelBlockLabel_Label";
            this.panelBlockLabel_Label.Selectable = false;
            this.panelBlockLabel_Label.Selected = false;
            this.panelBlockLabel_Label.Size = new System.Drawing.Size(657, 25);
            this.panelBlockLabel_Label.TabIndex = 1;
            this.panelBlockLabel_Label.UserLabel = "";
            this.panelBlockLabel_Label.UserLabelChange += new System.EventHandler(this.panelBlockLabel_Label_UserLabelChange);
            this.panelBlockLabel_Label.Click += new System.EventHandler(this.OnChildControlsClick);
            // 
            // panel_Content
            // 
            this.panel_Content.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Content.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_Content.Controls.Add(this.tableLayoutPanel_Controls);
            this.panel_Content.Location = new System.Drawing.Point(3, 30);
            this.panel_Content.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Content.Name = "panel_Content";
            this.panel_Content.Size = new System.Drawing.Size(657, 67);
            this.panel_Content.TabIndex = 4;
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
            this.tableLayoutPanel_Controls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Controls.Size = new System.Drawing.Size(653, 15);
            this.tableLayoutPanel_Controls.TabIndex = 4;
            // 
            // XmlUIComponent_Block
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Content);
            this.Controls.Add(this.panelBlockLabel_Label);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XmlUIComponent_Block";
            this.Size = new System.Drawing.Size(663, 97);
            this.panel_Content.ResumeLayout(false);
            this.panel_Content.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel_BlockLabel panelBlockLabel_Label;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Controls;
        private System.Windows.Forms.Panel panel_Content;


    }
}
