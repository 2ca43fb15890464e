/*
 * Native-class struct whose AssignFrom passes both pointers unchanged to Module1.AssignFrom.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;

[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct NativeAssignHelper
{
	[SpecialName]
	public unsafe static void AssignFrom(NativeAssignHelper* target, NativeAssignHelper* source)
	{
		Module1.AssignFrom(target, source);
	}
}
