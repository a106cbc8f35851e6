/// <summary>
/// Defines a managed enum of stone parameter kinds and a wrapper that stores a native
/// cloud.IStonesParamsValues pointer. The wrapper has a private mapping that turns each managed
/// kind into the matching cloud.StonesParamType.
/// </summary>
public enum StonesParamsTypeManaged
{
	/// <summary>
	/// Values count up from 0 in declaration order, so PTM_CUT is 5.
	/// </summary>
	PTM_SHAPE = 0,
	PTM_CLARITY,
	PTM_COLOR,
	PTM_FANCY_COLOR,
	PTM_FANCY_COLOR_INTENSITY,
	PTM_CUT
}

public unsafe class CStonesParamsValuesManaged
{
	private cloud.IStonesParamsValues* m_stonesParamsValues;

	public CStonesParamsValuesManaged(cloud.IStonesParamsValues* in_stonesParamsValues)
	{
		m_stonesParamsValues = in_stonesParamsValues;
	}

	private cloud.StonesParamType ConvertManagedStonesParamsType2StonesParamsType(StonesParamsTypeManaged in_type)
	{
		switch(in_type)
		{
		case StonesParamsTypeManaged.PTM_SHAPE:
			return cloud.StonesParamType.STONES_PARAM_TYPE_SHAPE;
		case StonesParamsTypeManaged.PTM_CLARITY:
			return cloud.StonesParamType.STONES_PARAM_TYPE_CLARITY;
		case StonesParamsTypeManaged.PTM_COLOR:
			return cloud.StonesParamType.STONES_PARAM_TYPE_COLOR;
		case StonesParamsTypeManaged.PTM_FANCY_COLOR:
			return cloud.StonesParamType.STONES_PARAM_TYPE_FANCY_COLOR;
		case StonesParamsTypeManaged.PTM_FANCY_COLOR_INTENSITY:
			return cloud.StonesParamType.STONES_PARAM_TYPE_FANCY_COLOR_INTENSITY;
		case StonesParamsTypeManaged.PTM_CUT:
			return cloud.StonesParamType.STONES_PARAM_TYPE_CUT;
		// A value outside the six members, such as an integer 9 cast to the enum, maps to the
		// shape type instead of throwing.
		default:
			return cloud.StonesParamType.STONES_PARAM_TYPE_SHAPE;
		}
	}
}
