// Types that Module1's C runtime glue only points at. They carry no data here.
namespace std
{
	internal struct an { }
	internal struct bk { }
	internal struct bl { }
	internal struct bw { }
	internal struct bz { }
	internal struct dc { }
	internal struct dd { }
	internal struct dg { }
	internal struct dh { }
	internal struct dk { internal struct _Bxty { } }
	internal struct dl { internal struct _Bxty { } }
	internal struct dn { }
	internal struct dv { }
	internal struct ee { }
	internal struct eh { }
	internal struct ei { }
	internal struct gr { }
	internal struct gs { }
	internal struct gt { }
	internal struct gu { }
	internal struct gv { }
	internal struct ha { }
	internal struct hl { }
	internal struct hm { }
	internal struct ho { }
	internal struct kx { }
	internal struct ky { }
	internal struct _Nil { }
	internal struct _Container_base0 { }
	internal struct _Container_base12 { }
	internal struct _Iterator_base0 { }
	internal struct _Iterator_base12 { }
	internal struct exception_ptr { }
}

namespace msclr.interop.details
{
	internal struct ib { }
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Only its address is passed, to InitializeModule, so it needs no fields.
	/// </summary>
	internal struct LanguageSupport { }

	internal enum Progress
	{
		NotStarted
	}

	internal class ThisModule { }

	/// <summary>
	/// Both constructors pass straight to System.Exception, and the second keeps the cause as
	/// InnerException.
	/// </summary>
	internal class ModuleLoadException : System.Exception
	{
		public ModuleLoadException(string message) : base(message) { }
		public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// It derives from ModuleLoadException, so a catch of that type also catches this one.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException) { }
	}

	internal class ModuleUninitializer
	{
		/// <summary>
		/// Created once, when the class is first used, and shared by every caller.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		internal void AddHandler(System.EventHandler handler) { }
	}
}

internal struct lh { }
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }
internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
