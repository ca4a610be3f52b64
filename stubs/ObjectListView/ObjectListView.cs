// Stand-in for the ObjectListView library (FastObjectListView, OLVColumn), which is not
// available here: a ListView in virtual mode over a list of objects, with only the members
// this program calls. Cells are read from the objects' properties by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVListItem : ListViewItem
    {
    }

    /// <summary>
    /// Apart from AspectName and ImageGetter, these column settings are only stored in this stub
    /// and change nothing on screen, unlike ObjectListView.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }

        public ImageGetterDelegate ImageGetter { get; set; }

        public string ImageAspectName { get; set; }

        public int ButtonMaxWidth { get; set; }

        public bool Groupable { get; set; }

        public bool HeaderCheckBox { get; set; }

        public Color HeaderForeColor { get; set; }

        public string HeaderImageKey { get; set; }

        public bool Sortable { get; set; }

        public bool FillsFreeSpace { get; set; }

        public string ToolTipText { get; set; }

        internal string GetAspectText(object rowObject)
        {
            if (string.IsNullOrEmpty(AspectName))
            {
                return "";
            }
            object value = rowObject.GetType().GetProperty(AspectName)?.GetValue(rowObject, null);
            return value == null ? "" : value.ToString();
        }
    }

    public class FastObjectListView : ListView, ISupportInitialize
    {
        private readonly List<object> objects = new List<object>();

        private bool restoringSelection;

        public FastObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            VirtualMode = true;
            RetrieveVirtualItem += OnRetrieveItem;
        }

        public List<OLVColumn> AllColumns { get; private set; }

        /// <summary>
        /// These list settings are only stored in this stub and have no effect on the control,
        /// unlike ObjectListView.
        /// </summary>
        public bool CellEditUseWholeCell { get; set; }

        public bool HeaderUsesThemes { get; set; }

        public bool HeaderWordWrap { get; set; }

        public Color HighlightBackgroundColor { get; set; }

        public Color HighlightForegroundColor { get; set; }

        public bool IncludeColumnHeadersInCopy { get; set; }

        public bool ShowImagesOnSubItems { get; set; }

        public bool TriStateCheckBoxes { get; set; }

        public bool UseSubItemCheckBoxes { get; set; }

        public object SelectedObject
        {
            get
            {
                if (SelectedIndices.Count == 0)
                {
                    return null;
                }
                int index = SelectedIndices[0];
                return index < objects.Count ? objects[index] : null;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void AddObject(object rowObject)
        {
            objects.Add(rowObject);
            UpdateVirtualListSize();
        }

        public void AddObjects(ICollection rowObjects)
        {
            foreach (object rowObject in rowObjects)
            {
                objects.Add(rowObject);
            }
            UpdateVirtualListSize();
        }

        public void ClearObjects()
        {
            SelectedIndices.Clear();
            objects.Clear();
            UpdateVirtualListSize();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!restoringSelection)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        // Mono clears the selection, without an event, whenever VirtualListSize changes:
        // put it back, quietly, so that adding rows keeps the selected row as .NET does.
        private void UpdateVirtualListSize()
        {
            int[] selected = new int[SelectedIndices.Count];
            SelectedIndices.CopyTo(selected, 0);
            restoringSelection = true;
            VirtualListSize = objects.Count;
            foreach (int index in selected)
            {
                if (index < objects.Count && !SelectedIndices.Contains(index))
                {
                    SelectedIndices.Add(index);
                }
            }
            restoringSelection = false;
        }

        private void OnRetrieveItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            object rowObject = objects[e.ItemIndex];
            OLVListItem item = new OLVListItem();
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column == null ? "" : column.GetAspectText(rowObject);
                if (i == 0)
                {
                    item.Text = text;
                }
                else
                {
                    item.SubItems.Add(text);
                }
                // An image from any column's ImageGetter goes to the row's item here;
                // ObjectListView shows it in that column's own cell.
                if (column != null && column.ImageGetter != null)
                {
                    object image = column.ImageGetter(rowObject);
                    if (image is string key && key != "")
                    {
                        item.ImageKey = key;
                    }
                    else if (image is int index && index >= 0)
                    {
                        item.ImageIndex = index;
                    }
                }
            }
            e.Item = item;
        }
    }
}
