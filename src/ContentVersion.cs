/*
 * Parses a version string of the form number.tag into an integer num, a tag and a normalized
 * version string.
 */
using System;

public class ContentVersion
{
    public readonly int num;
    public readonly string tag;
    public readonly string version;

    public ContentVersion()
    {
        num = 0;
        tag = String.Empty;
        version = "0";
    }

    public ContentVersion(string version)
    {
        tag = String.Empty;

        // Only the first two dot-separated parts count: "3.beta" gives num 3, tag "beta" and
        // version "3.beta"; "1.2.3" gives "1.2"; a non-numeric head such as "x" makes num 0. A
        // null argument throws at Split, which is outside the try.
        String[] vu = version.Split('.');
        try
        {
            num = Convert.ToInt32(vu[0]);
        }
        catch (Exception)
        {
            num = 0;
        }
        if (vu.Length > 1)
        {
            tag = vu[1];
        }

        if (tag != String.Empty)
        {
            this.version = num.ToString() + "." + tag;
        }
        else
        {
            this.version = num.ToString();
        }
    }
}
