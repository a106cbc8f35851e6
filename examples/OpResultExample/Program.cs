using System;
using System.Runtime.InteropServices;

/// <summary>
/// Builds a COpResultManaged from a result code number, a message, an HTTP status code and the
/// response content, and prints its code and its text.
/// </summary>
public static class Program
{
    public static unsafe int Main(String[] in_args)
    {
        if (in_args.Length != 4)
        {
            Console.Error.WriteLine("usage: OpResultExample <code> <message> <http status> <content>");
            return 1;
        }
        IntPtr message = Marshal.StringToHGlobalAnsi(in_args[1]);
        IntPtr content = Marshal.StringToHGlobalAnsi(in_args[3]);

        cloud.IHTTPResponse response;
        response.m_statusCode = Int32.Parse(in_args[2]);
        response.m_content = (sbyte*)content;

        using (COpResultManaged result = new COpResultManaged((cloud.ResultCode)Int32.Parse(in_args[0]), (sbyte*)message, &response))
        {
            Console.WriteLine("GetCode(): " + result.GetCode());
            Console.Write(result.GetString());
        }
        Marshal.FreeHGlobal(message);
        Marshal.FreeHGlobal(content);
        return 0;
    }
}
