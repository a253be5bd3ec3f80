/*
 * Edits a file-delete operation through a single path text box. The constructor marks it as
 * manually addable with order number 11. ShowData copies the stored Path into the box, CheckData
 * rejects an empty box with a message, and SaveData builds a new FileDelete from the text instead
 * of changing OperationData.
 */
using EasyReplayWindows.Operation;
using System.IO;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public partial class UserControlOperationFileDelete : UserControlOperationBase
    {
        public UserControlOperationFileDelete()
        {
            InitializeComponent();
            OperationData = new FileDelete();
            IsManualAdditionOK = true;
            ManualAdditionOrderNo = 11;
            LabelFilePath.Text = "Path of the file to be deleted".GetLocalString();
        }

        public override void ShowData()
        {
            // Throws if OperationData has been replaced by something other than a FileDelete.
            var data = (FileDelete)OperationData;
            TextBoxFilePath.Text = data.Path;
        }

        public override void ChangeEnabled(bool enabled)
        {
            TextBoxFilePath.Enabled = enabled;
        }

        public override bool CheckData()
        {
            // Only zero-length text is rejected; a path of spaces passes.
            if (TextBoxFilePath.Text.Length == 0)
            {
                ShowErrorMessageNotInput(LabelFilePath);
                return false;
            }
            return true;
        }

        public override OperationBase SaveData()
        {
            var data = new FileDelete
            {
                Path = TextBoxFilePath.Text
            };
            return data;
        }
    }
}
