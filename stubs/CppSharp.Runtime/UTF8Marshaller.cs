// Stand-in for the one runtime class that src/ names by string: a custom marshaler that hands
// strings to native code as NUL-terminated UTF-8.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CppSharp.Runtime
{
    /// <summary>
    /// Turns a string into a NUL-terminated UTF-8 block and back, and frees the blocks it made.
    /// </summary>
    public class UTF8Marshaller : ICustomMarshaler
    {
        private static readonly UTF8Marshaller instance = new UTF8Marshaller();

        public static ICustomMarshaler GetInstance(string cookie)
        {
            return instance;
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            byte[] bytes = Encoding.UTF8.GetBytes((string)managedObj);
            IntPtr native = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, native, bytes.Length);
            Marshal.WriteByte(native, bytes.Length, 0);
            return native;
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;
            int length = 0;
            while (Marshal.ReadByte(pNativeData, length) != 0)
                length++;
            byte[] bytes = new byte[length];
            Marshal.Copy(pNativeData, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero)
                Marshal.FreeHGlobal(pNativeData);
        }

        public void CleanUpManagedData(object managedObj)
        {
        }

        public int GetNativeDataSize()
        {
            return -1;
        }
    }
}
