// Stand-in for the ObjectListView list-view library (namespace BrightIdeasSoftware:
// ObjectListView, FastObjectListView, OLVColumn; not served here), built on the Windows Forms
// ListView. A row stands for one object; each column shows the member of that object that its
// AspectName names. Only the members the forms use are here; the designer-only settings are
// kept and have no further effect.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }

        public bool FillsFreeSpace { get; set; }

        internal string GetText(object model)
        {
            if (model == null || string.IsNullOrEmpty(this.AspectName))
            {
                return "";
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            // Only one public property or field of the model is read here, so a dotted AspectName
            // naming a nested member gives an empty cell in this stub, unlike ObjectListView,
            // which follows each segment of the path.
            PropertyInfo property = model.GetType().GetProperty(this.AspectName, flags);
            FieldInfo field = model.GetType().GetField(this.AspectName, flags);
            object value = property != null ? property.GetValue(model, null) : field != null ? field.GetValue(model) : null;
            return value == null ? "" : value.ToString();
        }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            None,
            Submenu
        }

        public ObjectListView()
        {
            this.AllColumns = new List<OLVColumn>();
        }

        public List<OLVColumn> AllColumns { get; private set; }

        public bool CellEditUseWholeCell { get; set; }

        public bool HeaderUsesThemes { get; set; }

        public bool HeaderWordWrap { get; set; }

        public Color HighlightBackgroundColor { get; set; }

        public Color HighlightForegroundColor { get; set; }

        public bool IncludeColumnHeadersInCopy { get; set; }

        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        public bool ShowImagesOnSubItems { get; set; }

        public bool UseExplorerTheme { get; set; }

        public bool UseFiltering { get; set; }

        /// <summary>Kept for the designer; the rows are ordinary list items.</summary>
        public new bool VirtualMode { get; set; }

        public void BeginInit()
        {
            this.BeginUpdate();
        }

        public void EndInit()
        {
            this.EndUpdate();
        }

        public void AddObject(object model)
        {
            ListViewItem item = new ListViewItem { Tag = model };
            this.Fill(item);
            this.Items.Add(item);
        }

        public void RefreshObject(object model)
        {
            ListViewItem item = this.ItemOf(model);
            if (item != null)
            {
                this.Fill(item);
            }
        }

        public void SelectObject(object model)
        {
            ListViewItem item = this.ItemOf(model);
            if (item != null)
            {
                item.Selected = true;
            }
        }

        public int GetItemCount()
        {
            return this.Items.Count;
        }

        private ListViewItem ItemOf(object model)
        {
            foreach (ListViewItem item in this.Items)
            {
                if (item.Tag == model)
                {
                    return item;
                }
            }
            return null;
        }

        private void Fill(ListViewItem item)
        {
            item.SubItems.Clear();
            for (int i = 0; i < this.Columns.Count; i++)
            {
                OLVColumn column = this.Columns[i] as OLVColumn;
                string text = column == null ? "" : column.GetText(item.Tag);
                if (i == 0)
                {
                    item.Text = text;
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
        }
    }

    /// <summary>
    /// In the library, FastObjectListView is a virtual list; in this stub it behaves the same as
    /// ObjectListView, with one ordinary item per added object.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
    }
}
