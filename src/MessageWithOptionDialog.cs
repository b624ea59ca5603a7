/*
 * Shows a message with a default (back) button and an option button; each runs its action and
 * closes the dialog.
 */
using UnityEngine.UI;

public class MessageWithOptionDialog : Dialog
{
    public Text LBL_MSG;
    public Text LBL_OPTION;
    public Text LBL_DEFAULT;

    MessageWithOptionDialogParams param;

    public override void Show(DialogParams dialogParams)
    {
        base.Show(dialogParams);
        param = (MessageWithOptionDialogParams)dialogParams;
        LBL_MSG.text = param.msg;
        LBL_OPTION.text = param.option;
        LBL_DEFAULT.text = param.defaultOption;
    }

    public void OnBackButton()
    {
        param.OnBackButton?.Invoke();
        OnClose();
    }

    public void OnOptionButton()
    {
        param.OnOptionButton?.Invoke();
        OnClose();
    }
}
