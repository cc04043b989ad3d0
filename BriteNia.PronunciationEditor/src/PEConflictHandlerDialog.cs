/*
 * Lets the user decide, word by word, whether an import keeps the existing transcription or takes
 * the imported one. setConflictData fills the list from a dictionary of PEConflict objects. The
 * Keep and Overwrite buttons act on the selected rows and the All buttons on every row, each
 * writing the chosen action into the row's Action column and into the matching PEConflict. Choices
 * go straight into those objects as they are made, so closing the dialog through Cancel Importing
 * does not undo them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BriteNia.Utilities;

namespace BriteNia.PronunciationEditor
{
    public partial class PEConflictHandlerDialog : Form
    {
        /// <summary>
        /// Keyed by word. Rows find their conflict by the text of their first column, so each key
        /// must equal that conflict's Word, or the lookup throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, PEConflict> m_conflicts;

        TextResourceManager m_resourceManager;

        internal PEConflictHandlerDialog(TextResourceManager resourceManager)
        {
            InitializeComponent();

            m_resourceManager = resourceManager;
            resourceManager.TranslateTexts(this);

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }



        /// <summary>
        /// Keeps the caller's dictionary itself, so later WhatToDo changes show up in the same
        /// PEConflict objects the caller holds. BeginUpdate and EndUpdate stop the list from
        /// redrawing once per added row.
        /// </summary>
        internal void setConflictData(Dictionary<string, PEConflict> conflicts)
        {
            m_conflicts = conflicts;

            ConflictsListView.BeginUpdate();
            ConflictsListView.Items.Clear();
            foreach (PEConflict conflict in m_conflicts.Values)
            {
                ListViewItem newItem = new ListViewItem();
                newItem.SubItems[0].Text = conflict.Word;
                newItem.SubItems.Add(conflict.ExistingTranscription);
                newItem.SubItems.Add(conflict.ImportedTranscription);
                // The Action column shows the localized string looked up by the enum name, for
                // example KEEPEXISTING.
                newItem.SubItems.Add(m_resourceManager.GetString(conflict.WhatToDo.ToString()));
                ConflictsListView.Items.Add(newItem);

            }
            ConflictsListView.EndUpdate();
            ConflictsListView.Refresh();
        }

        private void KeepButton_Click(object sender, EventArgs e)
        {
            this.UpdateSelectedItems(PEConflictAction.KEEPEXISTING);
        }

        void UpdateSelectedItems(PEConflictAction action)
        {
            ListView.SelectedIndexCollection selectedIndexes = ConflictsListView.SelectedIndices;
            foreach (int i in selectedIndexes)
            {
                ListViewItem item = ConflictsListView.Items[i];
                string word = item.SubItems[0].Text;
                PEConflict conflict = m_conflicts[word];
                item.SubItems[3].Text = m_resourceManager.GetString(action.ToString());
                conflict.WhatToDo = action;
            }
        }

        private void OverwriteButton_Click(object sender, EventArgs e)
        {
            this.UpdateSelectedItems(PEConflictAction.USEIMPORTED);
        }

        private void KeepAllButton_Click(object sender, EventArgs e)
        {
            UpdateAllItems(PEConflictAction.KEEPEXISTING);
        }

        void UpdateAllItems(PEConflictAction action)
        {
            foreach (ListViewItem item in ConflictsListView.Items)
            {
                string word = item.SubItems[0].Text;
                PEConflict conflict = m_conflicts[word];
                item.SubItems[3].Text = m_resourceManager.GetString(action.ToString());
                conflict.WhatToDo = action;
            }
        }

        private void OverwriteAllButton_Click(object sender, EventArgs e)
        {
            UpdateAllItems(PEConflictAction.USEIMPORTED);
        }

        /// <summary>
        /// The single-row actions can only be clicked while something is selected; the designer
        /// starts both disabled.
        /// </summary>
        private void ConflictsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ConflictsListView.SelectedIndices.Count == 0)
            {
                KeepButton.Enabled = false;
                OverwriteButton.Enabled = false;
            }
            else
            {
                KeepButton.Enabled = true;
                OverwriteButton.Enabled = true;
            }
        }

        private void PEConflictHandlerDialog_Load(object sender, EventArgs e)
        {

        }
    }
}
