/*
 * Lets the user reorder a list of items with Up and Down, which call MoveSelectedItem with a step
 * of -1 or 1; ResultItemList returns the list box's own collection, so it always shows the current
 * order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace dorriLia
{
  /// <summary>
  /// Lists a view's blocks for the user to reorder; after OK, ResultItemList holds them in the
  /// new order.
  /// </summary>
  public partial class Dialog_BlockOrder : Form
  {
    public Dialog_BlockOrder()
    {
      InitializeComponent();
    }

    public IEnumerable ItemList
    {
      set
      {
        listBox_Items.Items.Clear();
        listBox_Items.Items.AddRange(value.Cast<object>().ToArray());
      }
    }

    public IEnumerable ResultItemList
    {
      get { return listBox_Items.Items; }
    }

    private void MoveSelectedItem(int step)
    {
      int index = listBox_Items.SelectedIndex;
      int newIndex = index + step;
      // No selection, or a move past either end, does nothing; Up on index 0 gives -1.
      if (index < 0 || newIndex < 0 || newIndex >= listBox_Items.Items.Count)
        return;

      object item = listBox_Items.Items[index];
      listBox_Items.Items.RemoveAt(index);
      listBox_Items.Items.Insert(newIndex, item);
      // Reselecting keeps the moved item selected for repeated clicks.
      listBox_Items.SelectedIndex = newIndex;
    }

    private void button_Up_Click(object sender, EventArgs e)
    {
      MoveSelectedItem(-1);
    }

    private void button_Down_Click(object sender, EventArgs e)
    {
      MoveSelectedItem(1);
    }
  }
}
