/*
 * When the event plays, hands a log type and message to the repository's logEventOnLoggly
 * callback.
 */
using UnityEngine;

public class LogEventOnLoggly : ActionEvent
{
    private string logType;
    private string logString;
    
    public LogEventOnLoggly(string logType, string logString)
    {
        this.logType = logType;
        this.logString = logString;
    }
    
    public override void DoView()
    {
        this.actionEventServiceRepository.logEventOnLoggly(logType, logString);
    }
}
