// Stand-in for the native cloud library: the types of its namespace cloud that VisualC uses.
using System;

namespace cloud
{
    public struct ICloudAPI
    {
    }

    public struct IMetadataUtils
    {
    }

    public struct IStonesData
    {
    }

    public struct IStonesParamsValues
    {
    }

    public struct IStoneParams
    {
    }

    /// <summary>
    /// The HTTP status code and the response content, as a C string, of a cloud request.
    /// </summary>
    public unsafe struct IHTTPResponse
    {
        public Int32 m_statusCode;
        public sbyte* m_content;
    }

    public enum ResultCode
    {
        RC_OK = 0,
        RC_CLOUD_ERROR,
        RC_INVALID_ARGUMENT
    }

    public enum StonesParamType
    {
        STONES_PARAM_TYPE_SHAPE = 0,
        STONES_PARAM_TYPE_CLARITY,
        STONES_PARAM_TYPE_COLOR,
        STONES_PARAM_TYPE_FANCY_COLOR,
        STONES_PARAM_TYPE_FANCY_COLOR_INTENSITY,
        STONES_PARAM_TYPE_CUT
    }
}
