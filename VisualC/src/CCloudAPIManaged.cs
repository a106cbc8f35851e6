using System;
using System.Runtime.InteropServices;

public class CCloudAPIManaged : IDisposable
{
   private unsafe cloud.ICloudAPI* m_cloudAPI;
   private static CCloudAPIManaged m_instance = null;

   /// <summary>
   /// Returns a class instance
   /// </summary>
   public static CCloudAPIManaged GetInstance()
   {
       if (m_instance == null)
       {
           m_instance = new CCloudAPIManaged();
       }

       return m_instance;
   }

   // Implementation of cleanup
   private unsafe void InternalCleanup()
   {
       // Clearing the pointer after ICleanup means a second Dispose does not release it again.
       if (m_cloudAPI != null)
       {
           cloud_APIManagedWrapper.ICleanup(m_cloudAPI);
           m_cloudAPI = null;
       }
   }

   /// <summary>
   /// Resets m_instance, so the first GetInstance after Dispose makes a new instance.
   /// </summary>
   protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
   {
       if (!disposing)
       {
           return;
       }
       InternalCleanup();
       m_instance = null;
   }

   public void Dispose()
   {
       Dispose(true);
       GC.SuppressFinalize(this);
   }

}
