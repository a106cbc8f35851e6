/// <summary>
/// Holds the descriptive fields of one stone file as strings, plus an upload flag and a local file
/// name. The constructor routes through InitializeDefaultValues, so a fresh object has every string
/// null and the flag false. Getters return the fields directly, and setters replace single values
/// with no checks or conversion.
/// </summary>
public class CStoneFileManaged
{
	private string m_b2bid;
	private string m_b2bsid;
	private string m_format;
	private string m_concatStoneId;
	private string m_createdAt;
	private string m_updatedAt;
	private string m_status;
	private string m_s3Status;
	private string m_hash;
	private string m_reference;
	private string m_metadataOriginalName;
	private string m_metadataMimeType;
	/// <summary>
	/// Size is kept as a string like the other metadata, so callers must parse it themselves before
	/// doing arithmetic with it.
	/// </summary>
	private string m_metadataSize;
	private string m_s3MetadataBucket;
	private string m_s3MetadataKey;
	private string m_s3MetadataBaseUrl;
	private string m_s3MetadataRegion;
	private string m_link;
	/// <summary>
	/// The only non-string field; it starts false and IsUploaded reports it.
	/// </summary>
	private bool   m_uploaded;
	private string m_localFileName;

	public CStoneFileManaged()
	{
		InitializeDefaultValues();
	}

	public string GetB2bId()
	{
		return m_b2bid;
	}

	public string GetB2bSid()
	{
		return m_b2bsid;
	}

	public string GetFormat()
	{
		return m_format;
	}

	public string GetConcatStoneId()
	{
		return m_concatStoneId;
	}

	public string GetCreatedAt()
	{
		return m_createdAt;
	}

	public string GetUpdatedAt()
	{
		return m_updatedAt;
	}

	public string GetStatus()
	{
		return m_status;
	}

	public string GetS3Status()
	{
		return m_s3Status;
	}

	public string GetHash()
	{
		return m_hash;
	}

	public string GetReference()
	{
		return m_reference;
	}

	public string GetMetadataOriginalName()
	{
		return m_metadataOriginalName;
	}

	public string GetMetadataMimeType()
	{
		return m_metadataMimeType;
	}

	public string GetMetadataSize()
	{
		return m_metadataSize;
	}

	public string GetS3MetadataBucket()
	{
		return m_s3MetadataBucket;
	}

	public string GetS3MetadataKey()
	{
		return m_s3MetadataKey;
	}

	public string GetS3MetadataBaseUrl()
	{
		return m_s3MetadataBaseUrl;
	}

	public string GetS3MetadataRegion()
	{
		return m_s3MetadataRegion;
	}

	public string GetLink()
	{
		return m_link;
	}

	public bool IsUploaded()
	{
		return m_uploaded;
	}

	public void SetB2bId(string in_b2bid)
	{
		m_b2bid = in_b2bid;
	}

	public void SetB2bSid(string in_b2bsid)
	{
		m_b2bsid = in_b2bsid;
	}

	public void SetFormat(string in_format)
	{
		m_format = in_format;
	}

	public string GetLocalFileName()
	{
		return m_localFileName;
	}

	/// <summary>
	/// Stores the name as given; null or an empty string is accepted and is returned unchanged by
	/// GetLocalFileName.
	/// </summary>
	public void SetLocalFileName(string in_fileName)
	{
		m_localFileName = in_fileName;
	}

	/// <summary>
	/// Called only from the constructor; listing each field explicitly keeps the null or false
	/// starting state visible when fields are added.
	/// </summary>
	private void InitializeDefaultValues()
	{
		m_b2bid					= null;
		m_b2bsid				= null;
		m_format				= null;
		m_concatStoneId			= null;
		m_createdAt				= null;
		m_updatedAt				= null;
		m_status				= null;
		m_s3Status				= null;
		m_hash					= null;
		m_reference				= null;
		m_metadataOriginalName	= null;
		m_metadataMimeType		= null;
		m_metadataSize			= null;
		m_s3MetadataBucket		= null;
		m_s3MetadataKey			= null;
		m_s3MetadataBaseUrl		= null;
		m_s3MetadataRegion		= null;
		m_link					= null;
		m_uploaded				= false;
		m_localFileName			= null;
	}
}
