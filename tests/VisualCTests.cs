/*
 * Checks the managed wrappers built on the cloud types through their public calls. The result
 * tests cover code mapping, the text GetString builds, a null HTTP response and std.basic_string
 * messages read inline or through a pointer. The last test checks that CCloudAPIManaged keeps one
 * instance until it is disposed. Native strings are made with Marshal.StringToHGlobalAnsi and
 * freed at the end of each test.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class VisualCTests
{
    /// <summary>
    /// Code 42 is no defined member and is expected to map to RCM_INVALID_ARGUMENT. GetString is
    /// expected to print the raw number, so 42 gives "Status code: 42", and to end each line with
    /// "\r\n".
    /// </summary>
    [Theory]
    [InlineData(cloud.ResultCode.RC_OK, ResultCodeManaged.RCM_OK)]
    [InlineData(cloud.ResultCode.RC_CLOUD_ERROR, ResultCodeManaged.RCM_CLOUD_ERROR)]
    [InlineData(cloud.ResultCode.RC_INVALID_ARGUMENT, ResultCodeManaged.RCM_INVALID_ARGUMENT)]
    [InlineData((cloud.ResultCode)42, ResultCodeManaged.RCM_INVALID_ARGUMENT)]
    public void ResultWithHttpResponseMapsTheCodeAndPrintsItsLines(cloud.ResultCode in_code, ResultCodeManaged in_expected)
    {
        IntPtr message = Marshal.StringToHGlobalAnsi("Upload refused");
        IntPtr content = Marshal.StringToHGlobalAnsi("forbidden");
        cloud.IHTTPResponse response;
        response.m_statusCode = 403;
        response.m_content = (sbyte*)content;

        COpResultManaged result = new COpResultManaged(in_code, (sbyte*)message, &response);

        Assert.Equal(in_expected, result.GetCode());
        Assert.True(result.HasHTTPResponse());
        Assert.Equal("Status code: " + (int)in_code + "\r\nStatus message: Upload refused\r\nHTTP status code: 403\r\nHTTP response content: forbidden\r\n", result.GetString());
        Marshal.FreeHGlobal(message);
        Marshal.FreeHGlobal(content);
    }

    /// <summary>
    /// A null response pointer is expected to give no HTTP response, status code 0 and null
    /// content, while the message and media id are still read.
    /// </summary>
    [Fact]
    public void ResultWithoutHttpResponseAndWithMediaIdHoldsNoHttpStatus()
    {
        IntPtr message = Marshal.StringToHGlobalAnsi("stored");
        IntPtr mediaId = Marshal.StringToHGlobalAnsi("media-17");

        COpResultManaged result = new COpResultManaged(cloud.ResultCode.RC_OK, (sbyte*)message, null, (sbyte*)mediaId);

        Assert.Equal("media-17", result.GetMediaId());
        Assert.Equal("stored", result.GetMessage());
        Assert.False(result.HasHTTPResponse());
        Assert.Equal(0, result.GetHTTPStatusCode());
        Assert.Null(result.GetHTTPResponseContent());
        Marshal.FreeHGlobal(message);
        Marshal.FreeHGlobal(mediaId);
    }

    /// <summary>
    /// Capacity 15 is below 16, so "short" is read from the inline buffer with size 5. Capacity 47
    /// means the first bytes hold a pointer to the 35-byte text.
    /// </summary>
    [Fact]
    public void NativeStringMessageIsReadInlineWhenShortAndBehindThePointerWhenLong()
    {
        std.basic_string shortText;
        byte[] bytes = System.Text.Encoding.ASCII.GetBytes("short\0");
        // The terminator is copied too, so the inline buffer holds 6 bytes.
        Marshal.Copy(bytes, 0, (IntPtr)shortText.m_buffer, bytes.Length);
        shortText.m_size = 5;
        shortText.m_capacity = 15;

        std.basic_string longText;
        IntPtr text = Marshal.StringToHGlobalAnsi("a message longer than sixteen bytes");
        longText.m_pointer = (sbyte*)text;
        longText.m_size = 35;
        longText.m_capacity = 47;

        Assert.Equal("short", new COpResultManaged(cloud.ResultCode.RC_CLOUD_ERROR, &shortText).GetMessage());
        COpResultManaged result = new COpResultManaged(cloud.ResultCode.RC_OK, &longText);
        Assert.Equal("a message longer than sixteen bytes", result.GetMessage());
        Assert.False(result.HasHTTPResponse());
        Marshal.FreeHGlobal(text);
    }

    /// <summary>
    /// GetInstance is expected to return the same object until Dispose, and a new object after it.
    /// </summary>
    [Fact]
    public void CloudApiIsOneInstanceUntilDisposed()
    {
        CCloudAPIManaged first = CCloudAPIManaged.GetInstance();
        Assert.Same(first, CCloudAPIManaged.GetInstance());

        first.Dispose();

        Assert.NotSame(first, CCloudAPIManaged.GetInstance());
    }
}
