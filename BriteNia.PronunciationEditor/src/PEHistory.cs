using System.Collections.Generic;

namespace BriteNia.PronunciationEditor
{
	/// <summary>
	/// The undo/redo list of the dictionary changes made in the editor.
	/// </summary>
	internal class PEHistory
	{
		private List<PEHistoryItem> m_items = new List<PEHistoryItem>();
		/// <summary>
		/// Number of items done; items from here on can be redone.
		/// </summary>
		private int m_position = 0;
		/// <summary>
		/// Set while an item is undone or redone: the PECore calls it makes add no new item.
		/// </summary>
		private bool m_replaying = false;

		internal void Empty()
		{
			m_items.Clear();
			m_position = 0;
		}

		/// <summary>
		/// A new operation drops the items that could be redone.
		/// </summary>
		internal void AddOperation(PEHistoryItem item)
		{
			if (m_replaying)
				return;
			m_items.RemoveRange(m_position, m_items.Count - m_position);
			m_items.Add(item);
			m_position = m_items.Count;
		}

		internal PEError Undo()
		{
			if (!CanUndo())
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			m_position--;
			m_replaying = true;
			try
			{
				return m_items[m_position].Undo();
			}
			finally
			{
				m_replaying = false;
			}
		}

		internal PEError Redo()
		{
			if (!CanRedo())
				return new PEError(PEErrorEnum.PE_NOERROR, "");
			m_position++;
			m_replaying = true;
			try
			{
				return m_items[m_position - 1].Redo();
			}
			finally
			{
				m_replaying = false;
			}
		}

		internal bool CanUndo()
		{
			return m_position > 0;
		}

		internal bool CanRedo()
		{
			return m_position < m_items.Count;
		}
	}

	/// <summary>
	/// One dictionary change, undone and redone through the core's own dictionary calls.
	/// </summary>
	internal class PEHistoryItem
	{
		private PECore m_core;
		private PEHistoryItemType m_type;
		private string m_word;
		private string m_oldTranscription;
		private string m_newTranscription;

		internal PEHistoryItem(PECore core, PEHistoryItemType type, string word, string oldTranscription, string newTranscription)
		{
			m_core = core;
			m_type = type;
			m_word = word;
			m_oldTranscription = oldTranscription;
			m_newTranscription = newTranscription;
		}

		internal PEError Undo()
		{
			if (m_type == PEHistoryItemType.NEW)
				return m_core.DeleteWord(m_word, m_newTranscription);
			return m_core.UpdateDictionary(m_word, m_oldTranscription);
		}

		internal PEError Redo()
		{
			if (m_type == PEHistoryItemType.DEL)
				return m_core.DeleteWord(m_word, m_oldTranscription);
			return m_core.UpdateDictionary(m_word, m_newTranscription);
		}
	}
}
