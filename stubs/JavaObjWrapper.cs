// Stand-in for Google.Developers.JavaObjWrapper: holds the handle; no Java VM here, so calls return the default value.
using System;

namespace Google.Developers
{
	public class JavaObjWrapper
	{
		public IntPtr RawObject { get; private set; }
		public JavaObjWrapper(IntPtr handle) { RawObject = handle; }
		public T InvokeCall<T>(string name, string sig, params object[] args) { return default(T); }
	}
}
