/*
 * Wraps the Windows Forms open and save file dialogs in classes that keep their settings in plain
 * fields between calls. A caller sets properties, calls ShowDialog with an owner window, then
 * reads FileName and FilterIndex back. Each ShowDialog call builds a new framework dialog and
 * copies the stored settings onto it. It then shows the dialog modally and copies the chosen file
 * name and filter index back into the fields, so a later call starts from the previous choice.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FileDlgSupport {
    /// <summary>
    /// Holds open-dialog settings; the fields are protected so a subclass can read or preset them
    /// directly rather than through the properties.
    /// </summary>
    public class OpenFileDialog {
        protected String mDefaultExt;

        protected String mInitialDirectory;

        protected String mFilter;

        protected Boolean mCheckFileExists;

        protected Boolean mCheckPathExists;

        protected String mFileName;

        protected Int32 mFilterIndex;

        protected Boolean mShowReadOnly;

        /// <summary>
        /// Both existence checks start on and the read-only box starts hidden; the string fields
        /// start null and FilterIndex starts at zero until the caller sets them.
        /// </summary>
        public OpenFileDialog() {
            mCheckFileExists = true;
            mCheckPathExists = true;
            mShowReadOnly = false;
        }

        public Boolean ShowReadOnly {
            // The MarshalAs U1 attributes describe the Boolean as a single byte when the accessor
            // is reached through interop; managed callers see an ordinary bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mShowReadOnly;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mShowReadOnly = value;
            }
        }

        public String DefaultExt {
            get {
                return mDefaultExt;
            }
            set {
                mDefaultExt = value;
            }
        }

        public String InitialDirectory {
            get {
                return mInitialDirectory;
            }
            set {
                mInitialDirectory = value;
            }
        }

        public String Filter {
            get {
                return mFilter;
            }
            set {
                mFilter = value;
            }
        }

        public Boolean CheckFileExists {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mCheckFileExists;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mCheckFileExists = value;
            }
        }

        public Boolean CheckPathExists {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mCheckPathExists;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mCheckPathExists = value;
            }
        }

        public String FileName {
            get {
                return mFileName;
            }
            set {
                mFileName = value;
            }
        }

        public Int32 FilterIndex {
            get {
                return mFilterIndex;
            }
            set {
                mFilterIndex = value;
            }
        }

        /// <summary>
        /// The owner is handed straight to the framework dialog, which uses it as the parent window
        /// of the modal dialog.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner) {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.DefaultExt = mDefaultExt;
            dlg.InitialDirectory = mInitialDirectory;
            dlg.Filter = mFilter;
            dlg.CheckFileExists = mCheckFileExists;
            dlg.CheckPathExists = mCheckPathExists;
            dlg.FileName = mFileName;
            dlg.FilterIndex = mFilterIndex;
            dlg.ShowReadOnly = mShowReadOnly;
            // Blocks until the user closes the dialog, and returns OK or Cancel as the framework
            // reports it.
            DialogResult result = dlg.ShowDialog(owner);
            // FileName and FilterIndex are copied back whatever the result, so callers should
            // check the returned DialogResult before using FileName; no other setting is read back
            // from the dialog.
            mFileName = dlg.FileName;
            mFilterIndex = dlg.FilterIndex;
            return result;
        }
    }

    /// <summary>
    /// Follows the same pattern as the open wrapper, with overwrite and create prompts in place of
    /// the read-only option.
    /// </summary>
    public class SaveFileDialog {
        protected String mDefaultExt;

        protected String mInitialDirectory;

        protected String mFilter;

        protected Boolean mCheckFileExists;

        protected Boolean mCheckPathExists;

        protected String mFileName;

        protected Int32 mFilterIndex;

        protected Boolean mOverwritePrompt;

        protected Boolean mCreatePrompt;

        /// <summary>
        /// Overwrite prompting starts on and create prompting off, so by default the user is asked
        /// before an existing file is replaced but not before a new one is named.
        /// </summary>
        public SaveFileDialog() {
            mCheckFileExists = true;
            mCheckPathExists = true;
            mOverwritePrompt = true;
            mCreatePrompt = false;
        }

        public Boolean CreatePrompt {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mCreatePrompt;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mCreatePrompt = value;
            }
        }

        public Boolean OverwritePrompt {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mOverwritePrompt;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mOverwritePrompt = value;
            }
        }

        public String DefaultExt {
            get {
                return mDefaultExt;
            }
            set {
                mDefaultExt = value;
            }
        }

        public String InitialDirectory {
            get {
                return mInitialDirectory;
            }
            set {
                mInitialDirectory = value;
            }
        }

        public String Filter {
            get {
                return mFilter;
            }
            set {
                mFilter = value;
            }
        }

        public Boolean CheckFileExists {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mCheckFileExists;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mCheckFileExists = value;
            }
        }

        public Boolean CheckPathExists {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mCheckPathExists;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                mCheckPathExists = value;
            }
        }

        public String FileName {
            get {
                return mFileName;
            }
            set {
                mFileName = value;
            }
        }

        public Int32 FilterIndex {
            get {
                return mFilterIndex;
            }
            set {
                mFilterIndex = value;
            }
        }

        /// <summary>
        /// Each call builds and configures its own framework dialog, so settings changed through
        /// the properties take effect on the next showing.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner) {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.DefaultExt = mDefaultExt;
            dlg.InitialDirectory = mInitialDirectory;
            dlg.Filter = mFilter;
            dlg.CheckPathExists = mCheckPathExists;
            dlg.FileName = mFileName;
            dlg.FilterIndex = mFilterIndex;
            dlg.OverwritePrompt = mOverwritePrompt;
            dlg.CreatePrompt = mCreatePrompt;
            DialogResult result = dlg.ShowDialog(owner);
            // For example, if the user picks the second filter entry and saves as report.txt,
            // FilterIndex becomes 2 and FileName holds the chosen path. A second call then reopens
            // with that file and filter preselected.
            mFileName = dlg.FileName;
            mFilterIndex = dlg.FilterIndex;
            return result;
        }
    }
}
