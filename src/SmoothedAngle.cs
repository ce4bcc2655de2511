using UnityEngine;

/// <summary> A smoothed angle.
/// 
/// Ex:
/// 
/// float rawTargetValue = (FindObjectOfType(typeof(GameObject)) as GameObject).transform.eulerAngles.z;
/// SmoothedAngle z = new SmoothedAngle( 0.1f, curZValue );     //-- Smoothing set as 0.1, and the initial value is the current rotation towards Z.
/// z.rawValue = rawTargetValue;                                //-- Set the rawValue in this example.
/// transform.eulerAngles = new Vector3( 0, 0, z.UpdateValue() );    //-- Set the value towards Z as the returned smoothed value.
/// 
/// </summary>
[System.Serializable]
public class SmoothedAngle : SmoothedFloat
{
    public SmoothedAngle( float smoothing ) : base( smoothing ) { }
    public SmoothedAngle( float smoothing, float rawValue ) : base( smoothing, rawValue ) { }

    /// <summary>
    /// Advances by Time.deltaTime, so call it once per frame.
    /// </summary>
    public override void UpdateSmoothing()
    {
        // SmoothDampAngle takes the shortest way round, so easing from 350 to 10 moves 20 degrees,
        // not 340. Velocity is carried between calls by ref.
        this.smoothedValue = Mathf.SmoothDampAngle( this.smoothedValue, this.rawValue, ref this.velocity, this.smoothing );
    }
}
