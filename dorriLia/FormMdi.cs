/*
 * An MDI child view that shows a block list inside a block container and titles itself from a
 * default label or a user label. The Options menu lets the user reorder blocks through a dialog,
 * which rebuilds the content, and save or load content. Save and load only report the chosen file
 * path through delegates, so subscribers do the file work. Drops on the form or the container are
 * forwarded to OnMdiFormObjectDrop. Window placement is cached and reapplied across handle
 * recreation, and a user close of a visible view asks for confirmation before content is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XmlDescriptors;
using drameNia.Data;
using XmlUIComponents;

namespace dorriLia
{
  public partial class FormMdi : Form
  {
    /// <summary>
    /// fLabel is the default title; fUserLabel, typed into the menu text box, overrides it when
    /// non-empty.
    /// </summary>
    private string fLabel = string.Empty;
    private string fUserLabel = string.Empty;

    public string Label
    {
      get { return fLabel; }
      set
      {
        fLabel = value;
        UpdateTextProperty();
      }
    }
    public string UserLabel
    {
      get { return fUserLabel; }      
      set
      {
        fUserLabel = value;
        UpdateTextProperty();
      }
    }

    public FormMdi()
    {
      InitializeComponent();

      this.Text = "";

      this.HandleCreated += new EventHandler(FormHandleCreate);
      this.HandleDestroyed += new EventHandler(FormHandleDestroy);
    }

    public string ContentSaveFolder { get; set; }
    private void FormMdi_Load(object sender, EventArgs e)
    {
      RefreshFormElementsVisibility();
    }

    /// <summary>
    /// A null or empty list leaves the container untouched but still refreshes the Save item. The
    /// container is hidden while content is added, so its controls are not shown as they are being
    /// added.
    /// </summary>
    public void AddContent(XmlElementDescriptor_BlockList blockList)
    {
      if (blockList != null && blockList.Items.Count > 0)
      {
        UIComponentsContainer.Visible = false;

        UIComponentsContainer.AddContent(blockList);

        UIComponentsContainer.Visible = true;
      }      

      RefreshFormElementsVisibility();
    }

    private void RefreshFormElementsVisibility()
    {
      // Save is enabled only when the container holds at least one block; the cast assumes its
      // descriptor is a block list.
      saveContentToolStripMenuItem.Enabled = UIComponentsContainer.ElementDescriptor != null && ((XmlElementDescriptor_BlockList)UIComponentsContainer.ElementDescriptor).Items.Count > 0;      
    }

    private void UpdateTextProperty()
    {
      // Example: Label "View 1" and UserLabel "" give the title "View 1"; setting UserLabel to
      // "Pumps" gives "Pumps".
      this.Text = string.IsNullOrEmpty(fUserLabel) ? fLabel : fUserLabel;
    }

    public event GenericHandler<FormMdi> OnMdiFormClose;
    /// <summary>
    /// Accepts every effect so any drag reaches the drop handlers; the form itself never reads the
    /// dropped data.
    /// </summary>
    private void FormMdi_DragEnter(object sender, DragEventArgs e)
    {
      e.Effect = DragDropEffects.All;
    }

    public event GenericHandler<FormMdi, DragEventArgs> OnMdiFormObjectDrop;    
    /// <summary>
    /// Drops on the container and on the form both raise the same event, with this form as sender.
    /// </summary>
    private void UIComponentsContainer_DragDrop(object sender, DragEventArgs e)
    {
      if (OnMdiFormObjectDrop != null)
        OnMdiFormObjectDrop(this, e);
    }
    private void FormMdi_DragDrop(object sender, DragEventArgs e)
    {
      if (OnMdiFormObjectDrop != null)
        OnMdiFormObjectDrop(this, e);
    }

    private void toolStripTextBox_WindowLabel_TextChanged(object sender, EventArgs e)
    {
      UserLabel = toolStripTextBox_WindowLabel.Text;
    }

    /// <summary>
    /// Each block is wrapped for the dialog, which lists the wrappers' ToString texts. On OK the
    /// container is cleared, the same Items list is refilled in the dialog's order, and the content
    /// is rebuilt through AddContent. Cancel changes nothing.
    /// </summary>
    private void redefineOrderToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (UIComponentsContainer.ElementDescriptor == null)
        return;

      using (var blockOrderDialog = new Dialog_BlockOrder())
      {
        var items = new List<BlockReorderItem>();
        var blocks = ((XmlElementDescriptor_BlockList)UIComponentsContainer.ElementDescriptor).Items;
        if (blocks.Any())
          foreach (var item in blocks)
            items.Add(new BlockReorderItem((XmlElementDescriptor_Block)item));

        blockOrderDialog.ItemList = items;
        blockOrderDialog.Text = Text + " - Blocks";
        if (blockOrderDialog.ShowDialog() == DialogResult.OK)
        {
          UIComponentsContainer.ClearContent();
          blocks.Clear();
          // OfType drops any result entry that is not a BlockReorderItem.
          var newOrder = blockOrderDialog.ResultItemList.OfType<BlockReorderItem>().ToList();
          if (newOrder.Any())
          {
            foreach (var item in newOrder)
              blocks.Add(item.Tag);
          }
          AddContent(new XmlElementDescriptor_BlockList() { Items = blocks});
        }
      }
    }

    private void editBehaviorToolStripMenuItem_Click(object sender, EventArgs e)
    {

    }

    private void saveContentToolStripMenuItem_Click(object sender, EventArgs e)
    {
      saveFileDialog_FormContent.InitialDirectory = ContentSaveFolder;
      saveFileDialog_FormContent.ShowDialog();
    }
    private void saveFileDialog_FormContent_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Remembers the folder for the next save or load dialog, then leaves writing the file to the
      // OnFileSave subscriber.
      ContentSaveFolder = Path.GetDirectoryName(saveFileDialog_FormContent.FileName);
      if (OnFileSave != null)
        OnFileSave(this, saveFileDialog_FormContent.FileName);
    }
    /// <summary>
    /// OnFileSave and OnFileOpen are plain delegate fields, not events, so assigning one replaces
    /// any earlier handler.
    /// </summary>
    public delegate void FileOperationDelegate(FormMdi sender, string filePath);
    public FileOperationDelegate OnFileSave;

    private void loadContentToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Confirmation is asked only when the view already holds blocks. Any answer but Yes returns
      // before the open dialog is shown.
      if (UIComponentsContainer.ElementDescriptor != null && ((XmlElementDescriptor_BlockList)UIComponentsContainer.ElementDescriptor).Items.Any() && 
        MessageBox.Show("Current window content will be lost. Continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        return;
      
      openFileDialog_FormContent.InitialDirectory = ContentSaveFolder;
      openFileDialog_FormContent.ShowDialog();
    }
    private void openFileDialog_FormContent_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Loading is left to OnFileOpen; this form only reports the chosen path.
      ContentSaveFolder = Path.GetDirectoryName(openFileDialog_FormContent.FileName);
      if (OnFileOpen != null)
        OnFileOpen(this, openFileDialog_FormContent.FileName);
    }
    public FileOperationDelegate OnFileOpen;

    private void FormMdi_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Only a user close of a visible view asks for confirmation. Closes for other reasons, and
      // UIManager's close of a view it has already hidden, skip the prompt and the stop and clear below.
      if (e.CloseReason == CloseReason.UserClosing && Visible)
      {
        if (MessageBox.Show("Window content cannot be restored after closing. Continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          // Subscribers are told before the block sequence stops and the content is cleared.
          if (OnMdiFormClose != null)
            OnMdiFormClose(this);

          UIComponentsContainer.BlockSequenceController.Stop();
          UIComponentsContainer.ClearContent();
        }
        else
          e.Cancel = true;
      }
    }

    drameNia.FormProperties.WindowDisplaySettings fWindowSettings;
    public drameNia.FormProperties.WindowDisplaySettings WindowDisplaySettings
    {
      get
      {
        return GetWindowDisplaySettings();
      }
      set
      {
        SetWindowDisplaySettings(value);
      }
    }

    private void SetWindowDisplaySettings(drameNia.FormProperties.WindowDisplaySettings settings)
    {
      Action action = () =>
      {
        // Stored before Show, so if Show creates the handle, FormHandleCreate applies these
        // settings.
        fWindowSettings = settings;
        if (settings.Displayed)
        {
          this.Show();
        }
        else
        {
          this.Hide();
        }
        if (this.IsHandleCreated)
        {
          drameNia.FormProperties.FormProperties.SetPlacement(this.Handle, fWindowSettings);
        }
      };

      if (this.InvokeRequired)
      {
        this.Invoke(action);
      }
      else
      {
        action();
      }
    }
    private drameNia.FormProperties.WindowDisplaySettings GetWindowDisplaySettings()
    {
      if (this.IsHandleCreated)
      {
        fWindowSettings = drameNia.FormProperties.FormProperties.GetPlacement(this.Handle);
      }
      // Displayed always reflects the current Visible value.
      fWindowSettings.Displayed = this.Visible;
      return fWindowSettings;
    }

    private void FormHandleCreate(object sender, EventArgs e)
    {
      drameNia.FormProperties.FormProperties.SetPlacement(this.Handle, fWindowSettings);
    }
    private void FormHandleDestroy(object sender, EventArgs e)
    {
      // Captured here so that a recreated handle gets the same placement in FormHandleCreate.
      fWindowSettings = drameNia.FormProperties.FormProperties.GetPlacement(this.Handle);
    }
  }

  /// <summary>
  /// Wraps a block for the reorder dialog; Tag carries the block back once the order is accepted.
  /// </summary>
  class BlockReorderItem
  {
    public readonly XmlElementDescriptor_Block Tag;

    public BlockReorderItem(XmlElementDescriptor_Block block)
    {
      Tag = block;
    }

    public override string ToString()
    {
      // Example: Label "Inlet" gives "Inlet ( X )" when the block's ToString is "X"; an empty
      // label gives just "X".
      if (string.IsNullOrEmpty(Tag.Label))
        return Tag.ToString();
      return string.Format("{0} ( {1} )", Tag.Label, Tag.ToString());
    } 
  }
}
