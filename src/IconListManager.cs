/*
 * Caches file icons by extension, so each extension's associated icon is read only once. The same
 * index then serves both image lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OSTContactConverter
{
    // Keeps one icon per file extension in a small and a large image list.
    public class IconListManager
    {
        private readonly ImageList smallImageList;
        private readonly ImageList largeImageList;
        /// <summary>
        /// An index is valid in both lists only while both receive every icon together, in the same
        /// order.
        /// </summary>
        private readonly Dictionary<string, int> extensionIndex = new Dictionary<string, int>();

        public IconListManager(ImageList smallImageList, ImageList largeImageList)
        {
            this.smallImageList = smallImageList;
            this.largeImageList = largeImageList;
        }

        public int AddFileIcon(string filePath)
        {
            // Lower-casing makes ".TXT" and ".txt" share one entry; files with no extension all
            // map to "" and share the first icon read for one of them.
            string extension = Path.GetExtension(filePath).ToLower();
            int index;
            if (!extensionIndex.TryGetValue(extension, out index))
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(filePath))
                {
                    smallImageList.Images.Add(icon);
                    largeImageList.Images.Add(icon);
                }
                // The index is read from the small list, so it matches the large list only if both
                // started with the same count.
                index = smallImageList.Images.Count - 1;
                extensionIndex.Add(extension, index);
            }
            return index;
        }
    }
}
