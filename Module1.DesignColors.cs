/*
 * Restyles Windows Forms controls from a design record and wraps a few C runtime calls used for
 * raw-memory work on fixed-layout native records. Each ApplyDesignColors overload reads one int
 * flag word at byte offset 4 of the APMGUIDesign record. When bit 2 is set it skips recoloring;
 * when dwOption is 1 it applies the caller's color; otherwise it applies system colors if bit 4 or
 * bit 8 is set. A null control returns false with nothing touched, and any other control returns
 * true whether or not anything changed. The Init methods write defaults at fixed byte offsets and
 * return the same pointer, and ied advances a counter kept inside a TLSZip record.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Binds to the C runtime memset, which fills p2 bytes from p0 with the low byte of p1 and
	/// returns p0; the Init methods use it to clear byte ranges in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="memset")]
	internal static extern unsafe void* memset(void* p0, int p1, uint p2);

	/// <summary>
	/// Both delete overloads bind to the C runtime free; under cdecl the caller removes the
	/// arguments, so the extra uint in this form is pushed but never read by free.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, EntryPoint="free")]
	internal static extern unsafe void delete(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, EntryPoint="free")]
	internal static extern unsafe void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="strrchr")]
	internal static extern unsafe sbyte* jnm(sbyte* p0, int p1);

	internal static unsafe void idt(std.dq* e, sbyte** _Ptr, sbyte** f)
	{
		sbyte** ptr = (sbyte**) @new(4U, _Ptr);
		sbyte** ptr2;
		if (null != ptr)
		{
			*(int*) ptr = *(int*) idp(f);
			ptr2 = ptr;
		}
		else
		{
			ptr2 = null;
		}
	}

	/// <summary>
	/// Returns a pointer to the last byte in the NUL-terminated _String equal to _Ch converted to
	/// char, or null if there is none; passing 0 finds the terminator itself. The result points
	/// into _String, so it is valid only while that buffer is.
	/// </summary>
	internal static unsafe sbyte* strrchr(sbyte* _String, int _Ch)
	{
		sbyte* result = jnm(_String, _Ch);
		return result;
	}

	/// <summary>
	/// Sets a TLSFilAttr to its defaults in place and returns the same pointer, so it can be used
	/// like a constructor. It writes bytes 0 through 4 and 8 through 43; bytes 5 to 7 are left as
	/// they were.
	/// </summary>
	internal static unsafe TLSFilAttr* InitFilAttr(TLSFilAttr* e)
	{
		*(int*) e = 0;
		*(sbyte*) ((byte*) e + 4) = checked((sbyte) 0);
		// Three 8-byte ranges at offsets 8, 16 and 24 and one 12-byte range at 32 are cleared;
		// resizing any of these fields means changing both offset and count here.
		memset((void*) ((byte*) e + 8), 0, 8U);
		memset((void*) ((byte*) e + 16), 0, 8U);
		memset((void*) ((byte*) e + 24), 0, 8U);
		memset((void*) ((byte*) e + 32), 0, 12U);
		return e;
	}

	/// <summary>
	/// Sets a TLSUpdateData to its defaults in place and returns the same pointer. Every written
	/// field is cleared except the int at offset 2096, which gets 3. At offsets 40, 551 and 1062
	/// only one byte is cleared, so the bytes after each keep their old contents.
	/// </summary>
	internal static unsafe TLSUpdateData* InitUpdateData(TLSUpdateData* e)
	{
		*(int*) e = 0;
		*(long*) ((byte*) e + 8) = 0L;
		*(long*) ((byte*) e + 16) = 0L;
		*(long*) ((byte*) e + 24) = 0L;
		*(long*) ((byte*) e + 32) = 0L;
		*(sbyte*) ((byte*) e + 551) = checked((sbyte) 0);
		*(sbyte*) ((byte*) e + 40) = checked((sbyte) 0);
		*(sbyte*) ((byte*) e + 1062) = checked((sbyte) 0);
		*(int*) ((byte*) e + 2088) = 0;
		*(int*) ((byte*) e + 2092) = 0;
		*(int*) ((byte*) e + 2096) = 3;
		*(int*) ((byte*) e + 2100) = 0;
		*(sbyte*) ((byte*) e + 2104) = checked((sbyte) 0);
		*(sbyte*) ((byte*) e + 2105) = checked((sbyte) 0);
		*(long*) ((byte*) e + 2112) = 0L;
		*(long*) ((byte*) e + 2120) = 0L;
		return e;
	}

	/// <summary>
	/// Passes the bad_alloc to DestroyException through a cast, so it is handled at the same
	/// address as an exception object.
	/// </summary>
	internal static unsafe void idw(std.bad_alloc* e)
	{
		DestroyException((std.exception*) e);
	}

	/// <summary>
	/// Frees pMem with the C runtime free only when it is non-null, so a null argument does
	/// nothing.
	/// </summary>
	internal static unsafe void idz(void* pMem)
	{
		if (pMem != null)
		{
			delete(pMem);
		}
		// This clears only the method's own copy of the pointer; the caller's variable still holds
		// the freed address and must be cleared by the caller.
		pMem = null;
	}

	/// <summary>
	/// Adds one to the int at byte offset 2052 of the TLSZip record and returns the new value as a
	/// uint, so successive calls give consecutive numbers: a stored 4 becomes 5 and 5 is returned.
	/// A stored -2 becomes -1 and comes back as 4294967295.
	/// </summary>
	internal static unsafe uint ied(TLSZip* e)
	{
		*(int*) ((byte*) e + 2052) = *(int*) ((byte*) e + 2052) + 1;
		uint result = unchecked((uint) *(int*) ((byte*) e + 2052));
		return result;
	}

	/// <summary>
	/// Panel overload: dwOption 1 sets BackColor to def, otherwise bits 4 and 8 give Control on
	/// WindowText. A true bShowBorder sets FixedSingle in either branch, but false never resets an
	/// existing border, and with bit 2 set the border is left alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, Panel ths, uint dwOption, Color def, [MarshalAs(UnmanagedType.U1)] bool bShowBorder)
	{
		// The flag is set only by the null test below and is the sole return value, so false means
		// just that the control was null.
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			// Bit 2 turns off every change in this overload; the control keeps its colors and the
			// method still returns true.
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					// Bits 4 and 8 are tested one after the other, not as alternatives, so with
					// both set the bit 8 block runs last and its values stay.
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.Control;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.Control;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
				if (bShowBorder)
				{
					ths.BorderStyle = BorderStyle.FixedSingle;
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// GroupBox overload: dwOption 1 sets only BackColor to def; otherwise bit 4 or 8 gives Window
	/// on ControlText.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, GroupBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.ControlText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.ControlText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Form overload: bit 4 gives ButtonHighlight and bit 8 AppWorkspace, both on WindowText, so
	/// with both bits set AppWorkspace remains.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, Form ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.ButtonHighlight;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.AppWorkspace;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Button overload: dwOption 1 puts def into ForeColor and leaves BackColor unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, Button ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.ForeColor = def;
				}
				else
				{
					// Bit 16, checked only when dwOption is not 1, makes the button flat with no
					// border before any color is set; each property is written only when it
					// differs, so repeat calls leave an already flat button alone.
					if ((*(int*) ((byte*) e + 4) & 16) != 0)
					{
						if (ths.FlatStyle != FlatStyle.Flat)
						{
							ths.FlatStyle = FlatStyle.Flat;
						}
						if (ths.FlatAppearance.BorderSize != 0)
						{
							ths.FlatAppearance.BorderSize = 0;
						}
					}
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.ButtonHighlight;
						ths.ForeColor = SystemColors.WindowText;
					}
					// Bit 8 gives ButtonFace rather than ButtonHighlight, and with both bits set
					// ButtonFace wins.
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.ButtonFace;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripButton overload: background always Transparent, with def as ForeColor for dwOption
	/// 1 and WindowText under bit 4 or 8.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripButton ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripComboBox overload: def as background for dwOption 1, else Window on WindowText.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripComboBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripTextBox overload: ForeColor is never changed. Under bit 4 or 8 the background
	/// reflects state at call time, Window when enabled and editable, Control when disabled or
	/// read-only; changing Enabled or ReadOnly later needs another call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripTextBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// TextBox overload, with the same rules as the ToolStripTextBox one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, TextBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// RichTextBox overload: bShowDisabled forces Control even for an enabled, editable box, so
	/// Enabled true, ReadOnly false, bShowDisabled true gives Control. ForeColor is set to
	/// WindowText in every recoloring branch, including dwOption 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, RichTextBox ths, uint dwOption, Color def, [MarshalAs(UnmanagedType.U1)] bool bShowDisabled)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
					ths.ForeColor = SystemColors.WindowText;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly && !bShowDisabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						if (ths.Enabled && !ths.ReadOnly && !bShowDisabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// LinkLabel overload: background Transparent, and LinkColor is copied from ForeColor after
	/// that is set, so links match the text color, def for dwOption 1 and WindowText otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, LinkLabel ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
					// Reading ForeColor back after the assignment above is what gives LinkColor
					// the new color; swapping the two lines would copy the old one.
					ths.LinkColor = ths.ForeColor;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
						ths.LinkColor = ths.ForeColor;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
						ths.LinkColor = ths.ForeColor;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Label overload: Transparent background with def or WindowText as ForeColor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, Label ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ComboBox overload, with the same rules as the ToolStripComboBox one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ComboBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.Window;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStrip overload: dwOption 2 applies defBack and defFore, dwOption 1 only defBack, and any
	/// other value falls to bits 4 and 8, which set only BackColor to Control.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStrip ths, uint dwOption, Color defBack, Color defFore)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			// The empty branch skips recoloring under bit 2, but control still reaches the Visible
			// assignment below.
			if ((*(int*) ((byte*) e + 4) & 2) != 0)
			{
			}
			else if (dwOption == 2U)
			{
				ths.BackColor = defBack;
				ths.ForeColor = defFore;
			}
			else if (dwOption == 1U)
			{
				ths.BackColor = defBack;
			}
			else
			{
				if ((*(int*) ((byte*) e + 4) & 4) != 0)
				{
					ths.BackColor = SystemColors.Control;
				}
				if ((*(int*) ((byte*) e + 4) & 8) != 0)
				{
					ths.BackColor = SystemColors.Control;
				}
			}
			// The strip is made visible whenever it is non-null, whatever the flags or dwOption,
			// so this call also shows a hidden strip.
			ths.Visible = true;
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripLabel overload, matching LinkLabel: Transparent background and LinkColor copied
	/// from the ForeColor just set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripLabel ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
					ths.LinkColor = ths.ForeColor;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
						ths.LinkColor = ths.ForeColor;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
						ths.LinkColor = ths.ForeColor;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripDropDownButton overload: dwOption 1 puts def into BackColor, while bits 4 and 8
	/// give Transparent on WindowText.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripDropDownButton ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ToolStripSeparator overload: Transparent background with def or WindowText as ForeColor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ToolStripSeparator ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// Splitter overload: def as background for dwOption 1, else Control on WindowText.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, Splitter ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = SystemColors.Control;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = SystemColors.Control;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// TreeView overload: Enabled picks the background in every branch, Window when enabled and
	/// Control when not, even for dwOption 1, where def becomes ForeColor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, TreeView ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					if (ths.Enabled)
					{
						ths.BackColor = SystemColors.Window;
					}
					else
					{
						ths.BackColor = SystemColors.Control;
					}
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						if (ths.Enabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						if (ths.Enabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// ListView overload, with the same rules as the TreeView one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, ListView ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					if (ths.Enabled)
					{
						ths.BackColor = SystemColors.Window;
					}
					else
					{
						ths.BackColor = SystemColors.Control;
					}
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						if (ths.Enabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						if (ths.Enabled)
						{
							ths.BackColor = SystemColors.Window;
						}
						else
						{
							ths.BackColor = SystemColors.Control;
						}
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}

	/// <summary>
	/// CheckBox overload: Transparent background with def or WindowText as ForeColor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, CheckBox ths, uint dwOption, Color def)
	{
		bool flag = true;
		if (ths != null)
		{
			flag = true;
		}
		else
		{
			flag = false;
		}
		bool result;
		if (!flag)
		{
			result = flag;
		}
		else
		{
			if ((*(int*) ((byte*) e + 4) & 2) == 0)
			{
				if (dwOption == 1U)
				{
					ths.BackColor = Color.Transparent;
					ths.ForeColor = def;
				}
				else
				{
					if ((*(int*) ((byte*) e + 4) & 4) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
					if ((*(int*) ((byte*) e + 4) & 8) != 0)
					{
						ths.BackColor = Color.Transparent;
						ths.ForeColor = SystemColors.WindowText;
					}
				}
			}
			result = flag;
		}
		return result;
	}
}
