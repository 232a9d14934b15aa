/// <summary>
/// Name and size of a cloud file, filled by GetFileInfo. Size stays 0 when unknown.
/// </summary>
public class QlmCloudFileInfo
{
    private string _name;
    private long _size;

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public long Size
    {
        get { return _size; }
        set { _size = value; }
    }
}
