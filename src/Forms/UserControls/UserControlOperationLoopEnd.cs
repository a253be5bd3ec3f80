/*
 * Row for a loop-end operation with no inputs, marked as manually addable with order number 21;
 * SaveData returns the same LoopEnd instance that the constructor created.
 */
using EasyReplayWindows.Operation;
using System.Windows.Forms;

namespace EasyReplayWindows.Forms.UserControls
{
    public partial class UserControlOperationLoopEnd : UserControlOperationBase
    {
        public UserControlOperationLoopEnd()
        {
            InitializeComponent();
            OperationData = new LoopEnd();
            IsManualAdditionOK = true;
            ManualAdditionOrderNo = 21;
        }

        /// <summary>
        ///     ループ終了操作のデータを返す
        /// </summary>
        /// <returns></returns>
        public override OperationBase SaveData()
        {
            return OperationData;
        }
    }
}
