/// <summary>
/// Keeps the result of the SDK core's start, as MelravanInit reports it.
/// </summary>
public class MelravanMgr
{
    public bool IsInitSuccess { get; private set; }
    public int InitErrorCode { get; private set; }
    public string InitErrorMessage { get; private set; }

    public void InitSuccess()
    {
        IsInitSuccess = true;
        InitErrorCode = 0;
        InitErrorMessage = null;
    }

    public void InitFail(int errorCode, string errorMessage)
    {
        IsInitSuccess = false;
        InitErrorCode = errorCode;
        InitErrorMessage = errorMessage;
    }
}
