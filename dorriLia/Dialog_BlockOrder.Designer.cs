namespace dorriLia
{
  partial class Dialog_BlockOrder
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
      this.listBox_Items = new System.Windows.Forms.ListBox();
      this.button_Up = new System.Windows.Forms.Button();
      this.button_Down = new System.Windows.Forms.Button();
      this.button_OK = new System.Windows.Forms.Button();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listBox_Items
      // 
      this.listBox_Items.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listBox_Items.IntegralHeight = false;
      this.listBox_Items.Location = new System.Drawing.Point(12, 12);
      this.listBox_Items.Name = "listBox_Items";
      this.listBox_Items.Size = new System.Drawing.Size(260, 238);
      this.listBox_Items.TabIndex = 0;
      // 
      // button_Up
      // 
      this.button_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button_Up.Location = new System.Drawing.Point(278, 12);
      this.button_Up.Name = "button_Up";
      this.button_Up.Size = new System.Drawing.Size(75, 23);
      this.button_Up.TabIndex = 1;
      this.button_Up.Text = "Up";
      this.button_Up.UseVisualStyleBackColor = true;
      this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
      // 
      // button_Down
      // 
      this.button_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button_Down.Location = new System.Drawing.Point(278, 41);
      this.button_Down.Name = "button_Down";
      this.button_Down.Size = new System.Drawing.Size(75, 23);
      this.button_Down.TabIndex = 2;
      this.button_Down.Text = "Down";
      this.button_Down.UseVisualStyleBackColor = true;
      this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
      // 
      // button_OK
      // 
      this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(278, 198);
      this.button_OK.Name = "button_OK";
      this.button_OK.Size = new System.Drawing.Size(75, 23);
      this.button_OK.TabIndex = 3;
      this.button_OK.Text = "OK";
      this.button_OK.UseVisualStyleBackColor = true;
      // 
      // button_Cancel
      // 
      this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(278, 227);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(75, 23);
      this.button_Cancel.TabIndex = 4;
      this.button_Cancel.Text = "Cancel";
      this.button_Cancel.UseVisualStyleBackColor = true;
      // 
      // Dialog_BlockOrder
      // 
      this.AcceptButton = this.button_OK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.button_Cancel;
      this.ClientSize = new System.Drawing.Size(365, 262);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_OK);
      this.Controls.Add(this.button_Down);
      this.Controls.Add(this.button_Up);
      this.Controls.Add(this.listBox_Items);
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.Name = "Dialog_BlockOrder";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Block order";
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListBox listBox_Items;
    private System.Windows.Forms.Button button_Up;
    private System.Windows.Forms.Button button_Down;
    private System.Windows.Forms.Button button_OK;
    private System.Windows.Forms.Button button_Cancel;
  }
}
