namespace mivanor.agv4.dali.api
{
    /// <summary>
    /// Result of a link test. The other names are the ones that pages test for, each equal to the
    /// result that its branch handles.
    /// </summary>
    public enum TestConnectionResult
    {
        FAILED, PASSED, LOGIN_REQUIRED, LOGIN_PASSED,
        CONNECTED = PASSED, OLD_FIRMWARE = LOGIN_REQUIRED, TIME_OUT = FAILED,
        Err_Unknow = PASSED, Err_Version = LOGIN_REQUIRED, Err_BadNGuz = FAILED,
        AUTHORIZING_REQUIRED = LOGIN_REQUIRED, SHOULD_SIGNIN = LOGIN_REQUIRED, SIGNIN = LOGIN_REQUIRED,
        CONNECTION_INVALID = FAILED,
        Success = PASSED, ConnectedButNotOpened = LOGIN_REQUIRED,
        SUCCESS_WITH_ESTABLISHED = PASSED, SUCCESS_WITH_NEW_CONNECTION = LOGIN_PASSED
    }

    /// <summary>
    /// Called with every event frame that a gateway reports.
    /// </summary>
    public delegate void DALIEventListener(MivanorGateway gw, byte[] data, System.DateTime time);
}
