/*
 * Native-class struct whose CopyFrom passes both pointers unchanged to Module1.CopyFrom.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct NativeCopyHelper
{
	[SpecialName]
	public unsafe static void CopyFrom(NativeCopyHelper* target, NativeCopyHelper* source)
	{
		Module1.CopyFrom(target, source);
	}
}
