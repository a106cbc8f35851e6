/// <summary>
/// Records one media ID request: the ID and media type given to the constructor stay fixed, while
/// status, link and error are filled in afterwards through the setters.
/// </summary>
public class CMediaIDRequest
{
    private string m_mediaId;
    private int m_mediaTypeId;
    private string m_link;
    private string m_error;
    private int m_status;
    
    public CMediaIDRequest(string in_mediaId, int in_mediaTypeId)
    {
        m_mediaId = in_mediaId;
        m_mediaTypeId = in_mediaTypeId;
        // Status -1 with a null link and error marks a request that has no result recorded yet.
        m_status = -1;
        m_link = null;
        m_error = null;
    }

    public string GetMediaId()
    {
        return m_mediaId;
    }

    public int GetMediaTypeId()
    {
        return m_mediaTypeId;
    }

    public int GetStatus()
    {
        return m_status;
    }

    public string GetLink()
    {
        return m_link;
    }

    public string GetError()
    {
        return m_error;
    }

    public void SetStatus(int in_status)
    {
        m_status = in_status;
    }

    public void SetLink(string in_link)
    {
        m_link = in_link;
    }

    public void SetError(string in_error)
    {
        m_error = in_error;
    }
}
