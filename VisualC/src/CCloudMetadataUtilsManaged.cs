/// <summary>
/// Keeps a raw pointer to a native cloud.IMetadataUtils object and declares no methods.
/// </summary>
public unsafe class CCloudMetadataUtilsManaged
{
	private cloud.IMetadataUtils* m_metadataUtils;
}
