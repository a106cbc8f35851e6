/// <summary>
/// Wraps a native cloud.IStoneParams pointer passed in at construction and stored unchanged.
/// </summary>
public unsafe class CStoneParamsBaseManaged
{
	private cloud.IStoneParams* m_stoneParams;

	public CStoneParamsBaseManaged(cloud.IStoneParams* in_stoneParams)
	{
		m_stoneParams = in_stoneParams;
	}
}
