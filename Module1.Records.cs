/*
 * Fills fixed-layout native records and applies theme colours to WinForms controls, all through
 * raw pointers and byte offsets. Each Init method writes default values at set offsets of the
 * record it is given and returns the same pointer, so calls can be nested. Composite records first
 * call the Init of each embedded record at its offset and then set their own fields. The
 * ApplyDesignColors overloads read a flag word at offset 4 of a design record to decide whether
 * and how to recolour a control. The item ID list helpers walk Windows shell item ID lists by the
 * 16-bit size at the start of each item to measure, truncate, copy and join them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

using System.Reflection;
using System.Resources;

using Microsoft.Win32;

using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;


    internal partial class Module1
    {
        /// <summary>
        /// Reads the int at offset 4 of the design record as flags. With bit 0x2 set it returns
        /// true and leaves the control unchanged. Otherwise dwOption 1 resets the radio button to a
        /// transparent back colour and the given default fore colour, and any other option applies
        /// fixed colours when bit 0x4 or 0x8 is set. A null control returns false before the record
        /// is read, so e need only be valid when ths is not null.
        /// </summary>
        internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, System.Windows.Forms.RadioButton ths, uint dwOption, Color def)
        {
            bool functionReturnValue = false;
            if (!(ths == null))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                return functionReturnValue;
            }
            // Flag 0x2 returns here with true, so even a reset request does nothing.
            if ((*(int*)((byte*)e + 4) & 0x2) != 0)
            {
                return functionReturnValue;
            }
            if (dwOption == 0x1) {
                //reset to default
                Color transparent = Color.Transparent;
                ths.BackColor = transparent;
                ths.ForeColor = def;
            }
            else {

                // Bits 0x4 and 0x8 give the same colours; with both set the same values are
                // written twice, and with neither set the control keeps its colours.
                if ((*(int*)((byte*)e + 4) & 0x4) != 0)
                {
                    Color backColor = Color.Transparent;
                    ths.BackColor = backColor;
                    Color foreColor = SystemColors.WindowText;
                    ths.ForeColor = foreColor;
                }
                if ((*(int*)((byte*)e + 4) & 0x8) != 0)
                {
                    Color backColor = Color.Transparent;
                    ths.BackColor = backColor;
                    Color foreColor = SystemColors.WindowText;
                    ths.ForeColor = foreColor;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Same flow as the RadioButton overload, but only the back colour changes: def on reset,
        /// SystemColors.Control under bit 0x4 or 0x8.
        /// </summary>
        internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, System.Windows.Forms.TrackBar ths, uint dwOption, Color def)
        {
            bool functionReturnValue = false;
            if (!(ths == null))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                return functionReturnValue;
            }
            if ((*(int*)((byte*)e + 4) & 0x2) != 0)
            {
                return functionReturnValue;
            }
            if (dwOption == 0x1) {
                ths.BackColor = def;
            }
            else {
                if ((*(int*)((byte*)e + 4) & 0x4) != 0) {
                    Color backColor = SystemColors.Control;
                    ths.BackColor = backColor;
                }
                if ((*(int*)((byte*)e + 4) & 0x8) != 0)
                {
                    Color backColor = SystemColors.Control;
                    ths.BackColor = backColor;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Same flow for a picture box: reset sets the back colour to def, while bit 0x4 or 0x8
        /// makes it transparent.
        /// </summary>
        internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, System.Windows.Forms.PictureBox ths, uint dwOption, Color def)
        {
            bool functionReturnValue = false;
            if (!(ths == null))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                return functionReturnValue;
            }
            if ((*(int*)((byte*)e + 4) & 0x2) != 0)
            {
                return functionReturnValue;
            }
            if (dwOption == 0x1) {
                ths.BackColor = def;
            }
            else {
                if ((*(int*)((byte*)e + 4) & 0x4) != 0) {
                    Color backColor = Color.Transparent;
                    ths.BackColor = backColor;
                }
                if ((*(int*)((byte*)e + 4) & 0x8) != 0) {
                    Color backColor = Color.Transparent;
                    ths.BackColor = backColor;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Same flow for a tab page. A reset sets only the back colour to def and leaves the fore
        /// colour as it was, while bit 0x4 or 0x8 sets both back and fore colour to the system
        /// control and window-text colours.
        /// </summary>
        internal static unsafe bool ApplyDesignColors(APMGUIDesign* e, System.Windows.Forms.TabPage ths, uint dwOption, Color def)
        {
            bool functionReturnValue = false;
            if (!(ths == null))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                return functionReturnValue;
            }
            if ((*(int*)((byte*)e + 4) & 0x2) != 0)
            {
                return functionReturnValue;
            }
            if (dwOption == 0x1) {
                ths.BackColor = def;
            }
            else {
                if ((*(int*)((byte*)e + 4) & 0x4) != 0) {
                    Color backColor = SystemColors.Control;
                    ths.BackColor = backColor;
                    Color foreColor = SystemColors.WindowText;
                    ths.ForeColor = foreColor;
                }
                if ((*(int*)((byte*)e + 4) & 0x8) != 0) {
                    Color backColor = SystemColors.Control;
                    ths.BackColor = backColor;
                    Color foreColor = SystemColors.WindowText;
                    ths.ForeColor = foreColor;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Passes the arguments unchanged to SendMessageA and returns its result.
        /// </summary>
        internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
        {

            int functionReturnValue = SendMessageA(hWnd, Msg, wParam,
                                               lParam);
            return functionReturnValue;
        }

        /// <summary>
        /// Writes 401 at offset 0 and clears the flag byte at 4, the 12 bytes at 5, the ints at 20
        /// and 1052 and the 1025-byte area at 24. With a source record the flag becomes 1 and the
        /// ints at 20 and 1052 are copied. The int at 20 is also the number of bytes copied from
        /// offset 24, so it must lie between 0 and 1025 for the copy to stay within the cleared
        /// area.
        /// </summary>
        internal static unsafe CERT_LS_PINFO* InitPinInfo(CERT_LS_PINFO* e, tag_TCERT_LS_PINFOInt* pLSPInfo)
        {
            byte* p = (byte*)e;
            *(int*)p = 401;
            p[4] = 0;
            // The area is cleared before any copy, so bytes past the copied count stay zero; for
            // example, a count of 10 leaves record bytes 34 onward zero.
            memset(p + 5, 0, 12u);
            *(int*)(p + 20) = 0;
            memset(p + 24, 0, 1025u);
            *(int*)(p + 1052) = 0;
            if (pLSPInfo != null)
            {
                byte* source = (byte*)pLSPInfo;
                p[4] = 1;
                *(int*)(p + 20) = *(int*)(source + 20);
                *(int*)(p + 1052) = *(int*)(source + 1052);
                memcpy(p + 24, source + 24, (uint)(*(int*)(source + 20)));
            }
            return e;
        }

        /// <summary>
        /// Runs InitCryptCertInt first so the embedded pin info at 260 and the store at 1576 are
        /// set up. It then clears only the single bytes at offsets 0 and 1316.
        /// </summary>
        internal static unsafe TLSCryptCert* InitCryptCert(TLSCryptCert* e)
        {
            InitCryptCertInt((tag_TLSCryptCertInt*)e);
            byte* p = (byte*)e;
            p[0] = 0;
            p[1316] = 0;
            return e;
        }

        /// <summary>
        /// Initializes only the two embedded records: the pin info at offset 260 with no source, so
        /// it gets the InitPinInfo defaults, and the store at 1576 with a null second argument.
        /// </summary>
        internal static unsafe tag_TLSCryptCertInt* InitCryptCertInt(tag_TLSCryptCertInt* e)
        {
            byte* p = (byte*)e;
            InitPinInfo((CERT_LS_PINFO*)(p + 260), null);
            InitStore((TLSStore*)(p + 1576), null);
            return e;
        }

        /// <summary>
        /// Clears the first byte of the four areas 256 bytes apart at 0, 256, 512 and 768, zeroes
        /// the ints at 1024 and 1028, and sets the int at 1032 to 1.
        /// </summary>
        internal static unsafe TLSDriveImage* InitDriveImage(TLSDriveImage* e)
        {
            byte* p = (byte*)e;
            p[0] = 0;
            p[256] = 0;
            p[512] = 0;
            p[768] = 0;
            *(int*)(p + 1024) = 0;
            *(int*)(p + 1028) = 0;
            *(int*)(p + 1032) = 1;
            return e;
        }

        /// <summary>
        /// Sets 436 at offset 0 and 1 at offset 4, clears the bytes at 8, 264, 329 and 394, and
        /// zeroes the ints at 428 and 432. InitLogonAccountsInt places the next record at offset
        /// 436, the same number written here.
        /// </summary>
        internal static unsafe TLSPostLogon* InitPostLogon(TLSPostLogon* e)
        {
            byte* p = (byte*)e;
            *(int*)p = 436;
            *(int*)(p + 4) = 1;
            p[8] = 0;
            p[264] = 0;
            p[329] = 0;
            p[394] = 0;
            *(int*)(p + 428) = 0;
            *(int*)(p + 432) = 0;
            return e;
        }

        /// <summary>
        /// Zeroes the int at 0, sets 6 at offset 4, zeroes the 8-byte value at 8, clears the bytes
        /// at 16, 529 and 1042 (513 bytes apart), and sets the two bytes at 1555 and 1556 to 1.
        /// </summary>
        internal static unsafe TLSErrorInf* InitErrorInfo(TLSErrorInf* e)
        {
            byte* p = (byte*)e;
            *(int*)p = 0;
            *(int*)(p + 4) = 6;
            *(long*)(p + 8) = 0L;
            p[16] = 0;
            p[529] = 0;
            p[1042] = 0;
            p[1555] = 1;
            p[1556] = 1;
            return e;
        }

        /// <summary>
        /// Calls InitCertInfoRecInt, which already initializes the pin info at 520, and then
        /// initializes it again below, so it ends in the no-source InitPinInfo state either way.
        /// The other fields are cleared whole with memset rather than by their first byte; for
        /// example, four 257-byte areas run from 1669 to 2696.
        /// </summary>
        internal static unsafe TCertInfoRec* InitCertInfoRec(TCertInfoRec* e)
        {
            InitCertInfoRecInt((tag_TCertInfoRecInt*)e);
            byte* p = (byte*)e;
            *(int*)p = 0;
            memset(p + 4, 0, 257u);
            memset(p + 261, 0, 257u);
            InitPinInfo((CERT_LS_PINFO*)(p + 520), null);
            // The pin info starting at 520 has its last int at 1572 to 1575 (520 + 1052), so these
            // 8-byte and int fields begin right after it at 1576.
            memset(p + 1576, 0, 8u);
            memset(p + 1584, 0, 8u);
            *(int*)(p + 1592) = 0;
            memset(p + 1596, 0, 8u);
            memset(p + 1604, 0, 65u);
            memset(p + 1669, 0, 257u);
            memset(p + 1926, 0, 257u);
            memset(p + 2183, 0, 257u);
            memset(p + 2440, 0, 257u);
            return e;
        }

        /// <summary>
        /// Initializes only the pin info embedded at offset 520 of the record.
        /// </summary>
        internal static unsafe tag_TCertInfoRecInt* InitCertInfoRecInt(tag_TCertInfoRecInt* e)
        {
            InitPinInfo((CERT_LS_PINFO*)((byte*)e + 520), null);
            return e;
        }

        /// <summary>
        /// Clears only the first byte and leaves the rest of the list record untouched.
        /// </summary>
        internal static unsafe TStoreList* InitStoreList(TStoreList* e)
        {
            ((byte*)e)[0] = 0;
            return e;
        }

        /// <summary>
        /// Clears the byte at 0 and the ints at 4 and 8.
        /// </summary>
        internal static unsafe TCertDatabaseRec* InitCertDatabaseRec(TCertDatabaseRec* e)
        {
            byte* p = (byte*)e;
            p[0] = 0;
            *(int*)(p + 4) = 0;
            *(int*)(p + 8) = 0;
            return e;
        }

        /// <summary>
        /// Zeroes the int at 0, sets 9600 at offset 4, clears the bytes at 8 and 9, and sets the
        /// byte at 10 to 8.
        /// </summary>
        internal static unsafe TRFIDPortConfig* InitRfidPortConfig(TRFIDPortConfig* e)
        {
            byte* p = (byte*)e;
            *(int*)p = 0;
            *(int*)(p + 4) = 9600;
            p[8] = 0;
            p[9] = 0;
            p[10] = 8;
            return e;
        }

        /// <summary>
        /// Treats the record as an array of ints and writes every slot from 0 through 48, then
        /// clears the byte at 196, just past slot 48 (49 × 4 = 196). bClassic changes only slots
        /// 15, 17 and 27. All other slots in the two branches get the same values, so a change to
        /// one of those slots must be made in both branches to keep them in step.
        /// </summary>
        internal static unsafe TLSSkin* InitSkin(TLSSkin* e, bool bClassic)
        {
            int* c = (int*)e;
            c[0] = 6684672;
            c[1] = 10040064;
            c[2] = 16751001;
            c[3] = 13369599;
            c[4] = 204;
            c[5] = 6684774;
            c[6] = 39423;
            c[7] = 52479;
            c[8] = 6697881;
            c[9] = 16751052;
            c[10] = 10066176;
            c[18] = 8388608;
            c[19] = 8421504;
            c[20] = -16777208;
            c[21] = 255;
            c[22] = 32768;
            c[23] = 8388736;
            c[24] = 8388608;
            c[25] = 8421376;
            c[26] = 8421504;
            c[36] = 0;
            c[37] = 0;
            c[38] = 0;
            c[39] = 255;
            c[40] = 32768;
            c[41] = 0;
            c[42] = 0;
            c[43] = 8388608;
            c[46] = 200;
            c[47] = 0;
            c[48] = 1;
            ((byte*)e)[196] = 0;
            if (bClassic)
            {
                c[11] = 16777215;
                c[12] = 15790320;
                c[13] = 16777215;
                c[14] = 15790320;
                c[15] = 0;
                c[16] = 8421504;
                c[17] = -16777201;
                c[27] = -16777201;
                c[28] = 16777215;
                c[29] = 16777215;
                c[30] = 16777215;
                c[31] = 16056319;
                c[32] = 0;
                c[33] = 8388608;
                c[34] = 8388608;
                c[35] = 8388608;
                c[44] = 0;
                c[45] = 0;
            }
            else
            {
                c[11] = 16777215;
                c[12] = 15790320;
                c[13] = 16777215;
                c[14] = 15790320;
                c[15] = 8388608;
                c[16] = 8421504;
                c[17] = 15132390;
                c[27] = 15132390;
                c[28] = 16777215;
                c[29] = 16777215;
                c[30] = 16777215;
                c[31] = 16056319;
                c[32] = 0;
                c[33] = 8388608;
                c[34] = 8388608;
                c[35] = 8388608;
                c[44] = 0;
                c[45] = 0;
            }
            return e;
        }

        /// <summary>
        /// Zeroes the first 512 bytes of the item in two 256-byte runs.
        /// </summary>
        internal static unsafe TLSItem* InitItem(TLSItem* e)
        {
            byte* p = (byte*)e;
            memset(p, 0, 256u);
            memset(p + 256, 0, 256u);
            return e;
        }

        /// <summary>
        /// Clears the int at 0, the bytes at 4, 260, 516, 772 and 852, and the ints at 840, 844,
        /// 848, 856, 860 and 864.
        /// </summary>
        internal static unsafe TLSChkAndManageSSO* InitChkAndManageSso(TLSChkAndManageSSO* e)
        {
            byte* p = (byte*)e;
            *(int*)p = 0;
            p[4] = 0;
            p[260] = 0;
            p[516] = 0;
            p[772] = 0;
            *(int*)(p + 840) = 0;
            *(int*)(p + 844) = 0;
            *(int*)(p + 848) = 0;
            p[852] = 0;
            *(int*)(p + 856) = 0;
            *(int*)(p + 860) = 0;
            *(int*)(p + 864) = 0;
            return e;
        }

        /// <summary>
        /// Runs InitLogonAccountPropInt first so the record embedded at offset 1700 is set up, then
        /// sets its own fields. Offsets 2340 and 2344 get 57 and 2348. InitLogonAccounts places
        /// this record at 436 and begins its own fields at 2784, which is 436 + 2348.
        /// </summary>
        internal static unsafe TLSLogonAccountProp* InitLogonAccountProp(TLSLogonAccountProp* e)
        {
            InitLogonAccountPropInt((tag_TLSLogonAccountPropInt*)e);
            byte* p = (byte*)e;
            p[0] = 0;
            p[256] = 0;
            p[769] = 0;
            p[834] = 0;
            p[899] = 0;
            p[932] = 0;
            p[1188] = 0;
            p[1444] = 0;
            p[2076] = 0;
            p[2077] = 1;
            p[2078] = 0;
            p[2079] = 0;
            memset(p + 2080, 0, 257u);
            *(int*)(p + 2340) = 57;
            *(int*)(p + 2344) = 2348;
            return e;
        }

        /// <summary>
        /// Initializes the TLSGinaAccount record embedded at offset 1700.
        /// </summary>
        internal static unsafe tag_TLSLogonAccountPropInt* InitLogonAccountPropInt(tag_TLSLogonAccountPropInt* e)
        {
            InitGinaAccount((TLSGinaAccount*)((byte*)e + 1700));
            return e;
        }

        /// <summary>
        /// Clears the bytes at 4, 69, 326, 583, 624, 880 and 1136 and the ints at 616 and 620, and
        /// writes 1172 at offset 0 last. InitLogonSafeInt places the next record 1172 bytes after
        /// one of these (1416 + 1172 = 2588).
        /// </summary>
        internal static unsafe TLSSingleSignOnAccount* InitSsoAccount(TLSSingleSignOnAccount* e)
        {
            byte* p = (byte*)e;
            p[4] = 0;
            p[69] = 0;
            p[326] = 0;
            p[583] = 0;
            p[624] = 0;
            p[880] = 0;
            p[1136] = 0;
            *(int*)(p + 616) = 0;
            *(int*)(p + 620) = 0;
            *(int*)p = 1172;
            return e;
        }

        /// <summary>
        /// Clears ten single bytes, sets the ints at 748, 752 and 756 to 1 and those at 760 and 764
        /// to 0, and writes 1348 at offset 0. InitLogonSsoInt and InitLogonSafeInt both place an
        /// account record 1348 bytes after a status record, e.g. 68 + 1348 = 1416.
        /// </summary>
        internal static unsafe TLSSingleSignOnStatus* InitSsoStatus(TLSSingleSignOnStatus* e)
        {
            byte* p = (byte*)e;
            p[4] = 0;
            p[69] = 0;
            p[134] = 0;
            p[199] = 0;
            p[328] = 0;
            p[457] = 0;
            p[713] = 0;
            p[768] = 0;
            p[1024] = 0;
            p[1280] = 0;
            *(int*)(p + 748) = 1;
            *(int*)(p + 752) = 1;
            *(int*)(p + 756) = 1;
            *(int*)(p + 760) = 0;
            *(int*)(p + 764) = 0;
            *(int*)p = 1348;
            return e;
        }

        /// <summary>
        /// Clears the bytes at 4 and 1029 and writes 2032 at offset 0.
        /// </summary>
        internal static unsafe TLSSafeExtraInfo* InitSafeExtraInfo(TLSSafeExtraInfo* e)
        {
            byte* p = (byte*)e;
            p[4] = 0;
            p[1029] = 0;
            *(int*)p = 2032;
            return e;
        }

        /// <summary>
        /// Runs InitSsoIniInt first, which sets up the account record at 3376. Its own writes all
        /// end before that offset, the last being the int at 3372 to 3375, so they do not disturb
        /// the account.
        /// </summary>
        internal static unsafe TLSSingleSignOnINI* InitSsoIni(TLSSingleSignOnINI* e)
        {
            InitSsoIniInt((tag_TLSSingleSignOnINIInt*)e);
            byte* p = (byte*)e;
            p[0] = 0;
            p[256] = 0;
            p[512] = 0;
            p[1024] = 0;
            p[1280] = 0;
            p[1793] = 0;
            p[2049] = 0;
            p[2305] = 0;
            p[2561] = 0;
            p[2817] = 0;
            p[3073] = 0;
            *(int*)(p + 3332) = 1;
            *(int*)(p + 3336) = 1;
            *(int*)(p + 3340) = 1;
            *(int*)(p + 3344) = 0;
            *(int*)(p + 3348) = 0;
            *(int*)(p + 3352) = 1;
            *(int*)(p + 3356) = 0;
            *(int*)(p + 3360) = 0;
            *(int*)(p + 3364) = 0;
            p[768] = 0;
            p[3368] = 0;
            p[3369] = 0;
            *(int*)(p + 3372) = 0;
            return e;
        }

        /// <summary>
        /// Initializes the TLSSingleSignOnAccount record embedded at offset 3376.
        /// </summary>
        internal static unsafe tag_TLSSingleSignOnINIInt* InitSsoIniInt(tag_TLSSingleSignOnINIInt* e)
        {
            InitSsoAccount((TLSSingleSignOnAccount*)((byte*)e + 3376));
            return e;
        }

        /// <summary>
        /// Sets the byte at 0 to 1 and clears bytes 1 to 3 and the bytes at 4, 515, 1026, 1537,
        /// 1602, 1858 and 2114. It also zeroes the ints at 2180, 2184, 2200, 2204 and 2208 and the
        /// 8-byte value at 2192. The first three areas are 511 bytes apart.
        /// </summary>
        internal static unsafe PAPMWipeItem* InitWipeItem(PAPMWipeItem* e)
        {
            byte* p = (byte*)e;
            p[0] = 1;
            p[1] = 0;
            p[2] = 0;
            p[3] = 0;
            p[4] = 0;
            p[515] = 0;
            p[1026] = 0;
            p[1602] = 0;
            p[1858] = 0;
            p[2114] = 0;
            p[1537] = 0;
            *(int*)(p + 2180) = 0;
            *(int*)(p + 2184) = 0;
            *(long*)(p + 2192) = 0L;
            *(int*)(p + 2200) = 0;
            *(int*)(p + 2204) = 0;
            *(int*)(p + 2208) = 0;
            return e;
        }

        /// <summary>
        /// Zeroes the ints at 0 and 4, sets the byte at 8 to 1, clears the bytes at 9, 265 and 521
        /// (256 bytes apart), and zeroes the ints at 780 and 788.
        /// </summary>
        internal static unsafe PShellItem* InitShellItem(PShellItem* e)
        {
            byte* p = (byte*)e;
            *(int*)p = 0;
            *(int*)(p + 4) = 0;
            p[8] = 1;
            p[9] = 0;
            p[521] = 0;
            p[265] = 0;
            *(int*)(p + 780) = 0;
            *(int*)(p + 788) = 0;
            return e;
        }

        /// <summary>
        /// Stores the valid flag at 0, the attributes at 4 and 1 at 8, then copies the label to
        /// offset 12 with strcpy. The caller must pass a zero-terminated label that fits in the
        /// area there; a null label leaves an empty string.
        /// </summary>
        internal static unsafe TAPMOleSettingsTV* InitOleSettingsTV(TAPMOleSettingsTV* e, bool bValidP, uint dwAttrP, sbyte* pLabel)
        {
            byte* p = (byte*)e;
            *(bool*)p = bValidP;
            *(uint*)(p + 4) = dwAttrP;
            *(int*)(p + 8) = 1;
            if (pLabel != null)
            {
                strcpy((sbyte*)(p + 12), pLabel);
            }
            else
            {
                p[12] = 0;
            }
            return e;
        }

        /// <summary>
        /// Same as InitOleSettingsTV, but the attributes take 8 bytes at offset 8, so the 1 moves
        /// to offset 16 and the label to 20.
        /// </summary>
        internal static unsafe TAPMTVProp* InitTVProp(TAPMTVProp* e, bool bValidP, ulong dwAttrP, sbyte* pLabel)
        {
            byte* p = (byte*)e;
            *(bool*)p = bValidP;
            *(ulong*)(p + 8) = dwAttrP;
            *(int*)(p + 16) = 1;
            if (pLabel != null)
            {
                strcpy((sbyte*)(p + 20), pLabel);
            }
            else
            {
                p[20] = 0;
            }
            return e;
        }

        /// <summary>
        /// Runs InitLogonSsoInt on the same record and adds nothing of its own.
        /// </summary>
        internal static unsafe TAPMLogonSSO* InitLogonSso(TAPMLogonSSO* e)
        {
            InitLogonSsoInt((tag_TAPMLogonSSO*)e);
            return e;
        }

        /// <summary>
        /// Initializes a status record at offset 0 first, then an account record at 1348, the
        /// number InitSsoStatus writes at offset 0.
        /// </summary>
        internal static unsafe tag_TAPMLogonSSO* InitLogonSsoInt(tag_TAPMLogonSSO* e)
        {
            InitSsoStatus((TLSSingleSignOnStatus*)e);
            InitSsoAccount((TLSSingleSignOnAccount*)((byte*)e + 1348));
            return e;
        }

        /// <summary>
        /// Runs InitCardSsoInt first for the status record at 528. It then clears the bytes at 0
        /// and 256 and the ints at 512, 516 and 520, and sets the int at 524 to 1, all before
        /// offset 528.
        /// </summary>
        internal static unsafe TAPMCardSSO* InitCardSso(TAPMCardSSO* e)
        {
            InitCardSsoInt((tag_TAPMCardSSO*)e);
            byte* p = (byte*)e;
            p[0] = 0;
            p[256] = 0;
            *(int*)(p + 512) = 0;
            *(int*)(p + 516) = 0;
            *(int*)(p + 520) = 0;
            *(int*)(p + 524) = 1;
            return e;
        }

        /// <summary>
        /// Initializes only the status record embedded at offset 528.
        /// </summary>
        internal static unsafe tag_TAPMCardSSO* InitCardSsoInt(tag_TAPMCardSSO* e)
        {
            InitSsoStatus((TLSSingleSignOnStatus*)((byte*)e + 528));
            return e;
        }

        /// <summary>
        /// Runs InitLogonSafeInt first, then clears bytes 0 and 1 and sets the int at 4620 to 1.
        /// </summary>
        internal static unsafe TAPMLogonSAFE* InitLogonSafe(TAPMLogonSAFE* e)
        {
            InitLogonSafeInt((tag_TAPMLogonSAFE*)e);
            byte* p = (byte*)e;
            p[0] = 0;
            p[1] = 0;
            *(int*)(p + 4620) = 1;
            return e;
        }

        /// <summary>
        /// Places a status record at 68, an account at 1416 and extra info at 2588. Each start is
        /// the previous start plus the number that record's Init writes at offset 0: 68 + 1348 =
        /// 1416 and 1416 + 1172 = 2588.
        /// </summary>
        internal static unsafe tag_TAPMLogonSAFE* InitLogonSafeInt(tag_TAPMLogonSAFE* e)
        {
            byte* p = (byte*)e;
            InitSsoStatus((TLSSingleSignOnStatus*)(p + 68));
            InitSsoAccount((TLSSingleSignOnAccount*)(p + 1416));
            InitSafeExtraInfo((TLSSafeExtraInfo*)(p + 2588));
            return e;
        }

        /// <summary>
        /// Runs InitLogonAccountsInt first for the records at 0 and 436. It then clears single
        /// bytes in 256-byte steps from 2784 to 4064 and sets the int at 4068 to 1.
        /// </summary>
        internal static unsafe TAPMLogonAccounts* InitLogonAccounts(TAPMLogonAccounts* e)
        {
            InitLogonAccountsInt((tag_TAPMLogonAccounts*)e);
            byte* p = (byte*)e;
            p[2784] = 0;
            p[3040] = 0;
            p[3296] = 0;
            p[3552] = 0;
            p[3808] = 0;
            p[4064] = 0;
            *(int*)(p + 4068) = 1;
            return e;
        }

        /// <summary>
        /// Initializes the post-logon record at offset 0 and the account property record at 436,
        /// the number InitPostLogon writes at offset 0.
        /// </summary>
        internal static unsafe tag_TAPMLogonAccounts* InitLogonAccountsInt(tag_TAPMLogonAccounts* e)
        {
            InitPostLogon((TLSPostLogon*)e);
            InitLogonAccountProp((TLSLogonAccountProp*)((byte*)e + 436));
            return e;
        }

        /// <summary>
        /// Same layout and rules as InitOleSettingsTV: flag at 0, attributes at 4, 1 at 8, and the
        /// label copied to offset 12, or an empty string when the label is null.
        /// </summary>
        internal static unsafe TAPMInternetSettings* InitInternetSettings(TAPMInternetSettings* e, bool bValidP, uint dwAttrP, sbyte* pLabel)
        {
            byte* p = (byte*)e;
            *(bool*)p = bValidP;
            *(uint*)(p + 4) = dwAttrP;
            *(int*)(p + 8) = 1;
            if (pLabel != null)
            {
                strcpy((sbyte*)(p + 12), pLabel);
            }
            else
            {
                p[12] = 0;
            }
            return e;
        }

        /// <summary>
        /// Zeroes the int at 0, sets the byte at 4 to 1 and stores the caller's bool pointer at 8.
        /// The record keeps the pointer, not the bool itself, so it must stay valid while the
        /// record is in use. Each string is copied into its own area, or the area is emptied when
        /// the string is null.
        /// </summary>
        internal static unsafe TOnlineUpdateThr* InitOnlineUpdateThread(TOnlineUpdateThr* e, bool* pbThreadRunP,
            sbyte* pUrl, sbyte* pInstallUrl, int iPortP, sbyte* pSetupFile)
        {
            byte* p = (byte*)e;
            *(int*)p = 0;
            p[4] = 1;
            *(bool**)(p + 8) = pbThreadRunP;
            if (pUrl != null)
            {
                strcpy((sbyte*)(p + 12), pUrl);
            }
            else
            {
                p[12] = 0;
            }
            // The URL area runs 2049 bytes from 12 to 2061 and the install URL area 2051 bytes
            // from 2061 to the port at 4112. Each string, terminator included, must fit in its
            // area; the port is written after all the copies.
            if (pInstallUrl != null)
            {
                strcpy((sbyte*)(p + 2061), pInstallUrl);
            }
            else
            {
                p[2061] = 0;
            }
            if (pSetupFile != null)
            {
                strcpy((sbyte*)(p + 4116), pSetupFile);
            }
            else
            {
                p[4116] = 0;
            }
            *(int*)(p + 4112) = iPortP;
            *(int*)(p + 4372) = 0;
            return e;
        }

        /// <summary>
        /// Returns null for a null list or an index not below GetListCount. Casting Index to uint
        /// turns a negative index into a large value (-1 becomes 4294967295), so the same test
        /// rejects it. Otherwise it returns the list item at that index as a shell item pointer.
        /// </summary>
        internal static unsafe PShellItem* GetShellItem(TGUIProp* e, TLSList* pList, int Index)
        {
            PShellItem* functionReturnValue = null;
            if (pList == null || GetListCount(pList) <= (uint)Index)
            {
                functionReturnValue = null;
                return functionReturnValue;
            }
            functionReturnValue = (PShellItem*)GetListItem(pList, (uint)Index);
            return functionReturnValue;
        }

        /// <summary>
        /// Gives the same result as GetShellItem with the test written the other way round: a null
        /// list or an out-of-range index returns null.
        /// </summary>
        internal static unsafe PShellItem* GetTreeViewShellItem(TGUIProp* e, TLSList* pTVFIDList, int Index)
        {
            PShellItem* functionReturnValue = null;
            if (pTVFIDList != null && (uint)Index < GetListCount(pTVFIDList))
            {
                functionReturnValue = (PShellItem*)GetListItem(pTVFIDList, (uint)Index);
            }
            else
            {
                functionReturnValue = null;
                return functionReturnValue;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Advances past the current item by the 16-bit size at its start. On the terminator, whose
        /// size is 0, it returns the same pointer, so callers stop when they read a zero size.
        /// </summary>
        internal static unsafe _ITEMIDLIST* GetNextItemId(TGUIProp* e, _ITEMIDLIST* IDList)
        {
            _ITEMIDLIST* functionReturnValue = IDList;
            functionReturnValue = (_ITEMIDLIST*)((byte*)functionReturnValue + *(ushort*)IDList);
            return functionReturnValue;
        }

        /// <summary>
        /// Sums the size fields of all items and adds 2 for the zero terminator. For example, items
        /// of 10 and 14 bytes give 2 + 10 + 14 = 26, an empty list gives 2, and a null pointer
        /// gives 0.
        /// </summary>
        internal static unsafe int GetItemIdListSize(TGUIProp* e, _ITEMIDLIST* IDList)
        {
            int functionReturnValue = 0;
            if (IDList != null)
            {
                functionReturnValue = 2;
                while (*(ushort*)IDList != 0)
                {
                    functionReturnValue = functionReturnValue + *(ushort*)IDList;
                    IDList = GetNextItemId(e, IDList);
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Walks to the last item whose size is not zero and writes 0 over its size, so the list is
        /// shortened in place and that item becomes the new terminator. The return value is that
        /// item's address, not the list start. An empty list returns the list itself, whose size is
        /// already 0, and a null list returns null.
        /// </summary>
        internal static unsafe _ITEMIDLIST* StripLastItemId(TGUIProp* e, _ITEMIDLIST* IDList)
        {
            _ITEMIDLIST* functionReturnValue = null;
            functionReturnValue = IDList;
            if (IDList != null)
            {
                while (*(ushort*)IDList != 0)
                {
                    functionReturnValue = IDList;
                    IDList = GetNextItemId(e, IDList);
                }
                *(short*)functionReturnValue = 0;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Measures the list with GetItemIdListSize, terminator included, allocates that many bytes
        /// with AllocateIDList and copies the list over. If the allocation returns null, null is
        /// returned and nothing is copied.
        /// </summary>
        internal static unsafe _ITEMIDLIST* CloneItemIdList(
    TGUIProp* e, _ITEMIDLIST* IDList)
        {
            _ITEMIDLIST* functionReturnValue;
            int Size = 0;

            functionReturnValue = null;

            Size = GetItemIdListSize(e, IDList);
            functionReturnValue = (_ITEMIDLIST*)AllocateIDList(e,
                                                  Size);
            if (functionReturnValue != null)
            {
                memcpy(functionReturnValue, IDList,
                       ((uint)(Size)));
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Joins two lists in a new allocation: the first list without its 2-byte terminator, then
        /// the whole second list with its terminator. For example, sizes 26 and 18 give 24 + 18 =
        /// 42 bytes, with the second list starting at byte 24. A null first list counts as 0 bytes,
        /// so the result is a copy of the second.
        /// </summary>
        internal static unsafe _ITEMIDLIST* ConcatItemIdLists(TGUIProp* e,
    _ITEMIDLIST* IDList1, _ITEMIDLIST* IDList2)
        {
            _ITEMIDLIST* functionReturnValue;

            int Size1 = 0;
            int Size2 = 0;

            functionReturnValue = null;
            if (IDList1 != null)

            {
                Size1 = GetItemIdListSize(e, IDList1) - 2;
            }
            else
            {
                Size1 = 0;
            }

            Size2 = GetItemIdListSize(e, IDList2);

            functionReturnValue = (_ITEMIDLIST*)AllocateIDList(e,
                                                 Size1 + Size2);
            if (functionReturnValue != null)
            {
                if (IDList1 != null)
                {

                    memcpy(functionReturnValue,
                           IDList1, ((uint)(Size1)));
                }

                memcpy((byte*)functionReturnValue + Size1,
                       IDList2, ((uint)(Size2)));
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns false without doing anything when the tree view or the list is null. Otherwise
        /// it passes every argument to iih and returns true; the result does not depend on what iih
        /// does.
        /// </summary>
        internal static unsafe bool PopulateTreeView(TGUIProp* e,
    System.Windows.Forms.TreeView ptv,
    TLSList* pLSList, uint dwType, bool bOwnAlloc)
        {
            bool functionReturnValue = false;
            if ((!(ptv == null)) && (!(pLSList == null)))
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
                return functionReturnValue;
            }

            iih(e, ptv, pLSList, dwType,
                bOwnAlloc);

            return functionReturnValue;
        }
    } // End Module Module1
