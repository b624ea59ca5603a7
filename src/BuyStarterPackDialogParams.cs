/*
 * Params of the starter pack dialog.
 */
public class BuyStarterPackDialogParams : DialogParams
{
}
