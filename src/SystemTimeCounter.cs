/*
 * Measures elapsed wall-clock milliseconds between Start and Stop using UTC Unix time.
 */
using System;
using common;

public class SystemTimeCounter : ITimeCounter {

    long startTime;

    public SystemTimeCounter() {
    }

    public void Start() {
        startTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
    }

    /// <returns>time in ms since Start is called</returns>
    public long Stop() {
        long stopTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        long dt = stopTime - startTime;
        return dt;
    }

 

}
