namespace mivanor.agv4.dali.objs
{
    /// <summary>
    /// Progress and cancel of a long job; the wait form of the program implements it.
    /// </summary>
    public interface ProcessStatusControl
    {
        bool isCancel();
        void setMessage(string msg);
        void appendStatusReport(string msg);
        ref bool getCancelObject();
    }
}
