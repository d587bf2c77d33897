using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>
	/// Native layout of 28 bytes. Copy and release go through AssignStream and CloseStream rather
	/// than raw byte copies.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[UnsafeValueType]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct ExceptionMessage
	{
		[SpecialName]
		public unsafe static void CopyFrom(ExceptionMessage* _This, ExceptionMessage* _Right)
		{
			Module1.AssignStream(_This, _Right);
		}

		[SpecialName]
		public unsafe static void ReleaseLink(ExceptionMessage* _This)
		{
			Module1.CloseStream(_This);
		}
	}

	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct BaseIteratorState
	{
		/// <summary>
		/// Copies through AssignBaseIteratorState instead of a raw copy.
		/// </summary>
		[SpecialName]
		public unsafe static void CopyHandle(BaseIteratorState* _This, BaseIteratorState* _Right)
		{
			Module1.AssignBaseIteratorState(_This, _Right);
		}
	}
}
