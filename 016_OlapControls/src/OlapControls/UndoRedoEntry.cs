/*
 * Keeps a snapshot of rich-text content with its selection start and length, so that an undo or
 * redo step can bring back both the text and the selection.
 */
namespace OlapControls
{
    /// <summary>Stores undo/redo information</summary>
    internal class UndoRedoEntry
    {
        /// <summary>
        /// All three fields are readonly and set only in the constructor, so an entry never changes
        /// once it has been created.
        /// </summary>
        private readonly string mRtfText;
        private readonly int mSelectionLength;
        private readonly int mSelectionStart;

        /// <summary>Constructor</summary>
        public UndoRedoEntry(string pRtfText, int pSelectionStart, int pSelectionLength)
        {
            mRtfText = pRtfText;
            mSelectionStart = pSelectionStart;
            mSelectionLength = pSelectionLength;
        }

        /// <summary>Stored text content to undo/redo</summary>
        public string RtfText
        {
            get { return mRtfText; }
        }

        /// <summary>Text selection length</summary>
        public int SelectionLength
        {
            get { return mSelectionLength; }
        }

        /// <summary>Text selection start</summary>
        public int SelectionStart
        {
            get { return mSelectionStart; }
        }
    }
}
