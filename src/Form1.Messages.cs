/*
 * Reads the messages of one folder in a PersonalStorage file into list-view rows and header
 * records, and adds helpers for HTML-to-text cleanup, Base64 and MD5 string handling, and mapping
 * a message class or text to a numeric category. processMessage opens the file named by
 * sourceFile, finds the folder by the entry id held in a clsFolderList, and extracts each message
 * into the messages field and a clsMessageHeader into messageHeaders. It then hands both lists to
 * that folder entry. Each UI update is marshalled through Invoke when required, so processMessage
 * can run on a worker thread or on the UI thread.
 */
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using System;
using System.Text;
using System.Windows.Forms;

namespace OSTContactConverter
{
    public partial class Form1 : Form
    {
        #pragma warning disable CS0108 // 'Form1.Load' hides inherited member 'Control.Load'. Use the new keyword if hiding was intended.
        private void Load(object sender, EventArgs e)
        #pragma warning restore CS0108 // 'Form1.Load' hides inherited member 'Control.Load'. Use the new keyword if hiding was intended.
        {
            this.tempFolder = System.IO.Path.GetTempPath();
            sideListView.Items.Clear();
        }


        /// <summary>
        /// Closes the whole form, despite the button's name.
        /// </summary>
        private void tssbtnDeleteAll_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        #region GetMessage
        /// <summary>
        /// Extracts every message in the folder that folderList points to and appends it to the
        /// shared messages and messageHeaders lists. Those lists are never cleared here, so
        /// repeated calls keep adding to them. A failure to open the file or find the folder ends
        /// the call with a message box, and nothing is assigned to folderList.
        /// </summary>
        private void processMessage(clsFolderList folderList)
        {
            try
            {
                // The opened storage is kept in the pst field too, but the using block disposes it
                // when this folder is finished.
                using (PersonalStorage storage = this.pst = PersonalStorage.FromFile(sourceFile))
                {
                    // The folder is looked up again by its EntryId in this freshly opened storage,
                    // because folderList carries only the id from an earlier session.
                    FolderInfo InfoSubFolders = storage.GetFolderById(folderList.folderInfo.EntryId);
                    // When no folder matches the id, the loop is skipped and folderList still
                    // receives the existing shared lists.
                    if (InfoSubFolders != null)
                    {
                        MessageInfoCollection messageInfoCollection = InfoSubFolders.GetContents();
                        if (this.statusStrip.InvokeRequired)
                        {
                            this.statusStrip.Invoke(new MethodInvoker(delegate ()
                            {
                                // Maximum is Count + 1, and the bar is set to i before i is
                                // incremented, so its values run from 0 to Count - 1 and stay in
                                // range. For 3 messages, Maximum is 4 and the values are 0, 1 and
                                // 2.
                                this.progressBar.Maximum = messageInfoCollection.Count + 1;
                                this.statusLabel.Text = "Retrieving Contents in " + InfoSubFolders.RetrieveFullPath().ToString() + " ...";
                            }));
                        }
                        else
                        {
                            this.progressBar.Maximum = messageInfoCollection.Count + 1;
                            this.statusLabel.Text = "Retrieving Contents in " + InfoSubFolders.RetrieveFullPath().ToString() + " ...";
                        }

                        if (messageInfoCollection.Count > 0)
                        {
                            // i is the zero-based position of the header within this folder, not
                            // within the shared lists.
                            int i = 0;
                            int counter = messageInfoCollection.Count;
                            foreach (MessageInfo message_info in messageInfoCollection)
                            {
                                // A failure on one message shows its error and moves on to the
                                // next. Because i is incremented only after a successful
                                // extraction, header numbers stay contiguous.
                                try
                                {
                                    MapiMessage message = storage.ExtractMessage(message_info);
                                    // The MapiMessage goes into messages before its header is
                                    // built. If a later step throws, messages can hold an item
                                    // that has no matching header.
                                    messages.Add(message);
                                    clsMessageHeader tempheader = new clsMessageHeader();
                                    if (message.Attachments.Count > 0)
                                    {
                                        tempheader.Att = true;
                                    }
                                    else
                                    {
                                        tempheader.Att = false;
                                    }
                                    // no is assigned before i++, so the first header gets 0.
                                    tempheader.no = i;
                                    tempheader.Date = message.DeliveryTime.ToString();
                                    tempheader.From = message.SenderName;
                                    tempheader.szTYPE = message.MessageClass;

                                    if (!(message.SenderEmailAddress == string.Empty) && (message.SenderEmailAddress != null))
                                    {
                                        tempheader.From += " <" + message.SenderEmailAddress + ">";
                                    }

                                    tempheader.Subject = message.Subject;
                                    if (this.itemListView.InvokeRequired)
                                    {
                                        // Invoke runs the delegate synchronously, so the captured
                                        // i is read before the i++ below and the bar shows the
                                        // pre-increment value.
                                        this.itemListView.Invoke(new MethodInvoker(delegate ()
                                        {
                                            this.progressBar.Value = i;
                                            this.itemListView.AddObject(tempheader);
                                        }));
                                    }
                                    else
                                    {
                                        this.progressBar.Value = i;
                                        this.itemListView.AddObject(tempheader);
                                    }
                                    // The header is added to the UI before it is stored in
                                    // messageHeaders, so the list view and the list grow in the
                                    // same order.
                                    messageHeaders.Add(tempheader);

                                    i++;



                                    if (this.statusStrip.InvokeRequired)
                                    {
                                        this.statusStrip.Invoke(new MethodInvoker(delegate ()
                                        {
                                            if ((message.Subject != null))
                                            {
                                                // i has already been incremented here, so the label
                                                // counts from one. The second of 3 messages shows
                                                // "[2] of [3] [subject] ...". A null subject leaves
                                                // the label as it was.
                                                this.statusLabel.Text = "[" + i + "]" + " of " + "[" + counter + "]" + " " + "[" + (message.Subject).ToString() + "]" + " ...";
                                            }
                                        }));
                                    }
                                    else
                                    {
                                        if ((message.Subject != null))
                                        {
                                            this.statusLabel.Text = "[" + i + "]" + " of " + "[" + counter + "]" + " " + "[" + (message.Subject).ToString() + "]" + " ...";
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message);

                                }
                            }
                        }
                    }
                    // The folder entry receives references to the shared lists themselves, so any
                    // later change to messages or messageHeaders is seen through folderList as
                    // well.
                    folderList.MessageList = messages;
                    folderList.MessageHeaderList = messageHeaders;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Utility
        /// <summary>
        /// Decodes Base64 text to bytes and reads them as UTF-8. Input that is not valid Base64
        /// throws a FormatException to the caller.
        /// </summary>
        private string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        private string HTMLRemoveStyle(string strHTML)
        {
            string strRemove = "";
            return strRemove;
        }

        /// <summary>
        /// Returns "Unknown" for null. Otherwise it treats obj as an object array and returns the
        /// text of its first element, so callers must pass an array with at least one element.
        /// </summary>
        private static string getString(object obj)
        {
            if (obj == null)
            {
                return "Unknown";
            }
            else
            {
                Type type = obj.GetType();
                return ((Object[])obj)[0].ToString();
            }
        }


        /// <summary>
        /// Turns HTML into plain text in three stages: it drops whole style, script and comment
        /// blocks, strips the remaining tags, and then decodes a fixed set of entities. The order
        /// matters. Entities such as &amp;lt; are decoded only after tag stripping, so a literal
        /// "&lt;" in the text is not removed as a tag. Any exception, including a null source,
        /// shows a message box and returns source unchanged.
        /// </summary>
        private string StripTagsRegexCompiled(string source)
        {
            try
            {
                // CDATA openers are rewritten to ">" so that they no longer start a "<...>" match
                // for the tag patterns below. Their closing "]]>" is removed later.
                string result = source.Replace("<![CDATA[", ">");
                result = result.Replace("<![cdata[", ">");
                result = result.Replace("&nbsp;", string.Empty);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&nbsp;&nbsp;", " "); // Replace // non-breaking spaces
                // Style, script and comment blocks are removed with their content before the
                // generic tag patterns run; stripping the tags first would leave their inner text
                // behind.
                result = System.Text.RegularExpressions.Regex.Replace(result, "<style(.+?)</style>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "<script.*?</script>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "<!--.*?-->", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // "(.|\n)" lets a tag span line breaks, which "." alone does not match without
                // Singleline.
                result = System.Text.RegularExpressions.Regex.Replace(result, "<(.|\n)*?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "<.*?>?", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "<(.|\n)*?>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "<(.*?)>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Any "<" left without a closing ">" becomes a space, so it cannot join
                // neighbouring words.
                result = System.Text.RegularExpressions.Regex.Replace(result, "<", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "]]>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&nbsp;", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&aring;", "å", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&Aring;", "Å", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&auml;", "ä", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&quot;", @"""", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&amp;", "&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&#38;", "&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&delta;", "δ");
                result = System.Text.RegularExpressions.Regex.Replace(result, "&Delta;", "Δ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&pi;", "π", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&PI;", "π", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&gt;", ">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&lt;", "<", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Collapses each run of spaces into a single space; tabs and line breaks are kept.
                result = System.Text.RegularExpressions.Regex.Replace(result, @" +", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "]]&gt;", ">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&ast;", @"*", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&Omega;", @"Ω", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&bull;", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = result.Replace(@"&quot;", @"""");
                result = System.Text.RegularExpressions.Regex.Replace(result, "&ldquo;", @"""", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&rdquo;", @"""", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&#916;", @"Δ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&#918;", @"Y", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "&#8220;", @"""", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&#8221;", @"""", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string rightarrow = "&#8592;";
                string leftarrow = "&#8594;";
                // Each pass removes the current pair of strings, then lengthens each by one more
                // entity. The first pass removes "&#8592;" and "&#8594;", and the second removes
                // them followed by "&ldquo;" or "&rdquo;". The loop bound result.Length is re-read
                // every pass, so it shrinks as text is removed.
                for (int i = 0; i < result.Length; i++)
                {
                    result = result.Replace(rightarrow, "");
                    result = result.Replace(leftarrow, "");
                    rightarrow += "&ldquo;";
                    leftarrow += "&rdquo;";
                }

                return result;
            }
            catch
            {
                MessageBox.Show("Stripping out HTML failed");
                return source;
            }
        }

        /// <summary>
        /// Returns the MD5 of the input as 32 lowercase hex characters, two per hash byte. A byte
        /// of 10 becomes "0a". The bytes come from Encoding.Default, so the same string can hash
        /// differently where that encoding differs.
        /// </summary>
        private string GetMd5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();

            // Convert the input string to a byte array and compute the hash. 
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            // The hasher is disposed right after its single use; the hash array it returned stays
            // valid.
            md5Hash.Dispose();

            // Create a new Stringbuilder to collect the bytes 
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data  
            // and format each one as a hexadecimal string. 
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string. 
            return sBuilder.ToString();
        }

        #region Menu handlers
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reuses the side-list selection handler with null sender and event arguments, so that
        /// handler must not rely on either.
        /// </summary>
        private void openToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            SideListView_SelectedIndexChanged(null, null);
        }

        private void treeView1_AfterSelect(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Maps a message class or folder label in sfldr, or text found in opt, to a category
        /// number. Tests run top to bottom and the first match wins. An sfldr of "IPM.Document"
        /// gives 4 even when opt contains "App number". An sfldr of "IPM.Note" with "OnePager" in
        /// opt gives 1. Anything unmatched gives 10. opt must be non-null whenever sfldr misses the
        /// earlier exact comparisons, because Contains is then called on it.
        /// </summary>
        private int fldrcheck(string sfldr, string opt)
        {
            int dtype = 0;
            if (sfldr == "NONE")
                dtype = 0;
            else if (sfldr == "ACTIVITIES" || sfldr == "IPM.Activity.MS.Exchange.Document.Remove")
                dtype = 3;
            else if (sfldr == "APPOINTMENT" || sfldr == "IPM.Recall.Report.Accepted")
                dtype = 10;
            else if (sfldr == "IPM.Appointment.Occurrence")
                dtype = 9;
            else if (sfldr == "IPM.Conflict.Message")
                dtype = 7;
            else if (sfldr == "CONTACTS")
                dtype = 5;
            else if (sfldr == "IPM.DistList")
                dtype = 10;
            else if (sfldr == "IPM.Document")
                dtype = 4;
            else if (sfldr == "IPM.Document.X" || (opt.Contains("App number")) || (opt.Contains("Document image")))
                dtype = 2;
            else if (sfldr == "IPM.Microsoft Mail.Note" || (opt.Contains("Your unique reference  ")) || (opt.Contains("OnePager")))
                dtype = 1;
            else if (sfldr == "Research" || (opt.Contains("System Research")) || (opt.Contains("DevOps Daily ")))
                dtype = 8;
            else if (sfldr == "News" || (opt.Contains("There's a problem with your Microsoft account  ")) || (opt.Contains("Subscription expired")))
                dtype = 6;
            else if (sfldr == "IPM.Note.Note.MS.News")
                dtype = 10;
            else if (sfldr == "IPM.Note.IPM.Note.IMC.Notes" || sfldr == "IPM.Note.Rules.ReplyTemplate.Microsoft" || sfldr == "FOLDER_PLACEHOLDER" || (opt.Contains("TEXT_PLACEHOLDER_1")) || (opt.Contains("TEXT_PLACEHOLDER_2")))
                dtype = 9;
            else if (sfldr == "REPORT.IPM.Note.NDR")
                dtype = 10;
            else if (sfldr == "IPM.InfoPathForm")
                dtype = 10;
            else if (sfldr == "IPM.Recall.Report.Failure")
                dtype = 10;
            else
                dtype = 10;

            // Several distinct branches also return 10, the same value as the final else, so 10 is
            // not unique to one input.
            return dtype;
        }



        #endregion
    }

}
