namespace Tools
{
    /// <summary>
    /// The supplier whose invoice layout a reader understands.
    /// </summary>
    public enum Method
    {
        bratanix
    }
}
