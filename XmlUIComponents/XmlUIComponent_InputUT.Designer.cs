namespace XmlUIComponents
{
    partial class XmlUIComponent_InputUT
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tableLayoutPanel_Components = new System.Windows.Forms.TableLayoutPanel();
            this.label_InputName = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Components.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Components
            // 
            this.tableLayoutPanel_Components.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel_Components.ColumnCount = 2;
            this.tableLayoutPanel_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel_Components.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel_Components.Controls.Add(this.label_InputName, 0, 0);
            this.tableLayoutPanel_Components.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Components.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Components.Name = "tableLayoutPanel_Components";
            this.tableLayoutPanel_Components.RowCount = 1;
            this.tableLayoutPanel_Components.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_Components.Size = new System.Drawing.Size(494, 27);
            this.tableLayoutPanel_Components.TabIndex = 3;
            // 
            // label_InputName
            // 
            this.label_InputName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_InputName.Location = new System.Drawing.Point(3, 0);
            this.label_InputName.Name = "label_InputName";
            this.label_InputName.Size = new System.Drawing.Size(142, 27);
            this.label_InputName.TabIndex = 0;
            this.label_InputName.Text = "InputName";
            this.label_InputName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // XmlUIComponent_InputUT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Components);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XmlUIComponent_InputUT";
            this.Size = new System.Drawing.Size(494, 27);
            this.tableLayoutPanel_Components.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Components;
        private System.Windows.Forms.Label label_InputName;
    }
}
