namespace EasyReplayWindows
{
    /// <summary>
    /// Gives derived types a ToString that lists every public field and property.
    /// </summary>
    public class ObjectBase
    {
        public override string ToString()
        {
            return Utils.ToString(this);
        }
    }
}
