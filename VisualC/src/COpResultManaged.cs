using System;
using System.Runtime.InteropServices; // for MarshalAs

public class COpResultManaged : IDisposable
{
    // Code of status of the result
    private cloud.ResultCode    m_code;

    // HTTP status of the original cloud result
    private bool m_hasHttpResponse;
    private Int32               m_httpStatusCode;
    private String              m_httpContent;

    // Status message (description of the status)
    private String              m_message;
   
    // Stones data //
    private unsafe cloud.IStonesData*           m_stonesData;

    // Stones params access for getting the input values //
    private unsafe cloud.IStonesParamsValues*   m_stonesParamsValues;

    // Stone params access for setting the parameters //
    private unsafe cloud.IStoneParams*          m_stoneParams;

    // Data for the case of streaming upload //
    private String              m_mediaId;

    // Default constructor 
    public unsafe COpResultManaged()
    {
        // Fixed sample values for use without a native result; m_mediaId stays null, so GetMediaId
        // returns null here.
        m_code              = cloud.ResultCode.RC_OK;
        m_message           = "test response";

        m_hasHttpResponse   = true;
        m_stonesData        = null;
        m_stonesParamsValues= null;

        m_httpStatusCode    = 200;
        m_httpContent       = "http ok content";
    }

    // Construct from status code, message //
    public unsafe COpResultManaged(cloud.ResultCode code, std.basic_string* in_message)
    {
        m_code           = code;

        // short strings are kept in the inline buffer, longer ones behind a pointer
        sbyte* p = in_message->m_buffer;
        // The capacity decides where the text is: at 16 or more, m_pointer points to it; below 16,
        // it is in m_buffer.
        if (in_message->m_capacity >= 16u)
            p = in_message->m_pointer;
        m_message = new String(p);

        // No HTTP response: m_httpStatusCode stays 0 and m_httpContent stays null.
        m_hasHttpResponse = false;
        m_stonesData = null;
        m_stonesParamsValues = null;
    }

    // Construct from status code, message, original HTTP status code and response content //
    // version for the case of streaming upload
    public unsafe COpResultManaged(cloud.ResultCode in_cloudErrorCode, sbyte* in_cloudErrorMessage, cloud.IHTTPResponse *in_cloudHttpResponse, sbyte *in_mediaId)
    {
        InternalInit(in_cloudErrorCode, in_cloudErrorMessage, in_cloudHttpResponse);

        // Only this overload sets m_mediaId; all other constructors leave it null.
        m_mediaId = new String(in_mediaId);
    }


    // Construct from status code, message, original HTTP status code and response content //
    public unsafe COpResultManaged(cloud.ResultCode in_cloudErrorCode, sbyte* in_cloudErrorMessage, cloud.IHTTPResponse *in_cloudHttpResponse)
    {
        InternalInit(in_cloudErrorCode, in_cloudErrorMessage, in_cloudHttpResponse);
    }

    // Stores the code and the message; a response that is not null gives the HTTP status and content //
    private unsafe void InternalInit(cloud.ResultCode in_cloudErrorCode, sbyte* in_cloudErrorMessage, cloud.IHTTPResponse *in_cloudHttpResponse)
    {
        m_code = in_cloudErrorCode;
        m_message = new String(in_cloudErrorMessage);

        m_hasHttpResponse = (in_cloudHttpResponse != null);
        if (m_hasHttpResponse)
        {
            m_httpStatusCode = in_cloudHttpResponse->m_statusCode;
            m_httpContent = new String(in_cloudHttpResponse->m_content);
        }
        m_stonesData = null;
        m_stonesParamsValues = null;
    }

    // Implementation of cleanup
    private unsafe void InternalCleanup()
    {
        // Each native object is released through ICleanup only when its pointer is non-null; clearing
        // the pointer after ICleanup means a second Dispose does not release it again.
        if (m_stonesParamsValues != null)
        {
            cloud_APIManagedWrapper.ICleanup(m_stonesParamsValues);
            m_stonesParamsValues = null;
        }

        if (m_stonesData != null)
        {
            cloud_APIManagedWrapper.ICleanup(m_stonesData);
            m_stonesData = null;
        }

        if (m_stoneParams != null)
        {
            cloud_APIManagedWrapper.ICleanup(m_stoneParams);
            m_stoneParams = null;
        }
    }
    /// <summary>
    /// Returns status/error code in managed code representation
    /// </summary>
    public ResultCodeManaged GetCode()
    {
        switch (m_code)
        {

            case cloud.ResultCode.RC_OK:
                return ResultCodeManaged.RCM_OK;

            case cloud.ResultCode.RC_CLOUD_ERROR:
                return ResultCodeManaged.RCM_CLOUD_ERROR;

            case cloud.ResultCode.RC_INVALID_ARGUMENT:
                return ResultCodeManaged.RCM_INVALID_ARGUMENT;

            // Any code not listed above is reported as RCM_INVALID_ARGUMENT.
            default:
                break;
        }
        
        return ResultCodeManaged.RCM_INVALID_ARGUMENT;
    }

    /// <summary>
    /// Returns human-readable description of the status (error) code
    /// </summary>
    public String GetMessage()
    {
        return m_message;
    }

    /// <summary>
    /// Returns boolean value whether the request has http response
    /// </summary>
   [return : MarshalAs(UnmanagedType.U1)]
    public bool HasHTTPResponse()
    {
            return m_hasHttpResponse;
    }

    /// <summary>
    /// Returns the status code of cloud original result if it has http response
    /// </summary>
    public Int32 GetHTTPStatusCode()
    {
            return m_httpStatusCode;
    }

    /// <summary>
    /// Returns the content of cloud original response
    /// </summary>
    public String GetHTTPResponseContent()
    {
            return m_httpContent;
    }

    public String GetString()
    {
        // Builds four CRLF-terminated lines, e.g. "HTTP status code: 200\r\n"; a null message or
        // content prints as empty text.
        String retStr = "";
        String eol = "\r\n";
        retStr += "Status code: " + (Int32)m_code + eol;
        
        retStr += "Status message: " + m_message + eol;

        retStr += "HTTP status code: " + m_httpStatusCode + eol;

        retStr += "HTTP response content: " + m_httpContent + eol;

        return retStr;       
    }

    [return : MarshalAs(UnmanagedType.U1)]
    public unsafe bool HasStonesData()
    {
        return m_stonesData != null;
    }

    /// <summary>
    /// Wraps m_stoneParams as is, even when null; the pointer is still released by this result's
    /// Dispose.
    /// </summary>
    public unsafe CStoneParamsBaseManaged GetStoneParams()
    {
        return new CStoneParamsBaseManaged(m_stoneParams);
    }

    /// <summary>
    /// Returns the media id of media archive uploaded using the service "putItem"
    /// to be used in service "issue" as params.source_media_id
    /// </summary>
    public String GetMediaId()
    {
        return m_mediaId;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Native objects are released only on the explicit Dispose path, not when disposing is
        // false.
        if (!disposing)
        {
            return;
        }
        InternalCleanup();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
