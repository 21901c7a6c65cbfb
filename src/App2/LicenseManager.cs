/*
 * Keeps trial and license state for the current user and machine. Values live under the
 * current-user registry in 256 subkeys whose GUID names come from a Random seeded with the hash of
 * the machine id. Four of those positions act as slots for the install date, expiry date, stored
 * key and stored serial. Activate writes all the subkeys, stamps a machine-specific creation time
 * on matching files and creates a marker file, and CheckTraces looks for any of these three.
 * Validate rebuilds a LicenseKey from the stored serial and checks it against the stored key and
 * the machine id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using App;
using System.Threading;
using System.IO;

namespace App2
{
    public class LicenseManager
    {
        /// <summary>
        /// Highest signature value that VerifyKey accepts.
        /// </summary>
        const int MaxSignature = 10;
        /// <summary>
        /// Number of registry subkeys; every StorageSlot value, from 42 to 242, must stay below it.
        /// </summary>
        const int LocationCount = 256;

        /// <summary>
        /// Number of reverse-and-transform passes that VerifyKey applies to the decoded serial.
        /// </summary>
        const int ScrambleRounds = 41;
        const int ScrambleA = 145996;
        const int ScrambleB = 19138;
        const int ScrambleC = 76758;
        const int KeySize = 256;

        enum StorageSlot
        {
            InstallDate = 42,
            ExpiryDate = 57,
            StoredKey = 205,
            StoredSerial = 242
        }

        /// <summary>
        /// Must be set before VerifyKey runs, because a key passes only when its minor and major
        /// fields equal these values.
        /// </summary>
        public static int ExpectedMinor;
        public static int ExpectedMajor;

        /// <summary>
        /// Set by Validate from the most recent VerifyKey result.
        /// </summary>
        public static bool IsLicenseValid;

        public LicenseManager()
        {
        }

        public static string GetProductCode()
        {
            return Resources2.C("");
        }

        private static string GetPassPhrase()
        {
            return Resources2.C("");
        }

        private static string GetSaltValue()
        {
            return Resources2.C("");
        }

        private static string GetHashAlgorithm()
        {
            return Resources2.C("");
        }

        private static string GetInitVector()
        {
            return Resources2.C("");
        }

        private static string GetSeparator()
        {
            return "-";
        }

        private static string GetFilePattern()
        {
            return Resources2.C("");
        }

        public int GetTrialPeriod()
        {
            // Evaluates to 30: 42 * 89 = 3738, minus 36 is 3702, divided by 3 is 1234, and minus
            // 1204 is 30.
            int days = Multiply(42, 89);
            days -= 36;
            days = Divide(days, 3);
            days -= 1204;
            return days;
        }

        public static int GetChecksumOffset()
        {
            // 42 * 26 = 1092, and minus 92 gives 1000.
            int q = Multiply(42, 26) - 92;
            return q;
        }

        public string GetMachineId()
        {
            string mbu = Analysis.MachineFingerprint.BuildLicenseKey();
            return mbu;
        }

        RegistryKey GetKey()
        {
            // Opens the subkey for writing and creates it when it is absent, so callers get a
            // writable key on the first run too.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(Resources2.C("011X010eXXX110X0X101X010010110X101X0X001eX0XXX"),
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (rk == null)
            {
                rk = Registry.CurrentUser.CreateSubKey(Resources2.C("011X010eXXX110X0X101X010010110X101X0X001eX0XXX"),
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            return rk;
        }

        public static string GetEnvironmentPath()
        {
            // The folder used for file stamping and the marker file, read from an environment
            // variable on each call.
            return Environment.GetEnvironmentVariable(Resources2.C("01111100X01010X01001001010X1X1100101X01010001X01X10"));
        }

        public int GetDaysRemaining()
        {
            return GetTrialPeriod() - GetDaysElapsed();
        }

        public int GetDaysElapsed()
        {
            int days;
            // TimeSpan.Days truncates, so 29 days and 23 hours count as 29, and an install date in
            // the future gives a negative count.
            TimeSpan span = DateTime.Now.Subtract(GetInstallDate());
            days = span.Days;
            return days;
        }

        public bool IsExpired()
        {
            // Starts at true, so any exception while reading the registry, such as an absent slot,
            // reports expired.
            bool dad = true;
            try
            {
                dad = GetDaysElapsed() > GetTrialPeriod();
                // Also reports expired whenever the current time is before the date in the expiry
                // slot.
                if (DateTime.Now < GetExpiryDate())
                {
                    dad = true;
                }
            }
            catch { }
            return dad;
        }

        public DateTime GetInstallDate()
        {
            return GetDate((int)StorageSlot.InstallDate);
        }

        public DateTime GetExpiryDate()
        {
            return GetDate((int)StorageSlot.ExpiryDate);
        }

        public string GetStoredKey()
        {
            string name = "";
            try
            {
                // Any failure reading or converting the slot yields an empty string instead of an
                // exception.
                string nam = GetStrValue((int)StorageSlot.StoredKey);
                name = Resources2.C(nam);
            }
            catch
            {
            }
            return name;
        }

        public void SetStoredKey(string name)
        {
            // Stored after Resources2.b; GetStoredKey applies Resources2.C to read it back.
            string enam = Resources2.b(name);
            SetStrValue((int)StorageSlot.StoredKey, enam);
        }

        public string GetStoredSerial()
        {
            string owner = "";
            try
            {
                string own = GetStrValue((int)StorageSlot.StoredSerial);
                owner = Resources2.C(own);
            }
            catch
            {
            }
            return owner;
        }

        public void SetStoredSerial(string owner)
        {
            string eown = Resources2.b(owner);
            SetStrValue((int)StorageSlot.StoredSerial, eown);
        }

        public static int Multiply(int x, int y)
        {
            return x * y;
        }        

        public static int Divide(int x, int y)
        {           
            // A zero divisor returns 0 instead of throwing.
            if (y != 0)
            {
                return x / y;
            }
           
            return 0; 
        }

        static string ToHexString(string s)
        {
            // Each char becomes at least two uppercase hex digits. Codes above 0xFF produce more
            // than two, which FromHexString, reading fixed pairs, would split differently.
            StringBuilder sb = new StringBuilder(s.Length * 2);
            for (int i = 0; i < s.Length; i++)
            {
                int u = s[i];
                string x = u.ToString("X2");
                sb.Append(x);
            }
            return sb.ToString();
        }

        static string FromHexString(string a)
        {
            StringBuilder sb = new StringBuilder(a.Length / 2);
            // Reads two digits per character, high digit first, so "4142" becomes "AB". An odd
            // length throws when a[i + 1] runs past the end.
            for (int i = 0; i < a.Length; i += 2)
            {
                int y = Convert.ToInt32(char.ToString(a[i + 1]), 16);
                int x = Convert.ToInt32(char.ToString(a[i]), 16);
                char z = Convert.ToChar((int)(x << 4) + y);
                sb.Append(z);
            }

            return sb.ToString();
        }

        static string GetHashOfCode(string cd, string pass)
        {
            string v = (cd + pass);            
            v = Resources2.A(v, GetPassPhrase(), GetSaltValue(), GetHashAlgorithm(), 10, GetInitVector(), 256);            
            v = TextHelpers.Reverse(v);            
            v = Resources2.A(v, GetPassPhrase(), GetSaltValue(), GetHashAlgorithm(), 10, GetInitVector(), 256);            
            // Keeps the first eight characters, the length that VerifyKey compares against the
            // tail of the decoded serial.
            v = v.Substring(0,8);
            return v;
        }

        public bool Validate()
        {
            // The stored serial is the code, the stored key is the pass, and the machine id is the
            // master that also sets the expected prefix.
            IsLicenseValid = VerifyKey(GetStoredSerial(), this.GetStoredKey(), this.GetMachineId());
            return IsLicenseValid;
        }
             
       
        public static bool VerifyKey(string code, string pass, string master)
        {
            bool b = true;
            // Every call waits 421 ms before checking.
            System.Threading.Thread.Sleep(421);
            try
            {
                string readCode = code.Replace(GetSeparator(), "");
                readCode = FromHexString(readCode);
                int passOffset;
                // Reverses the serial encoding in 41 passes, each of which reverses the string and
                // then applies Resources2.a with the three constants.
                for (passOffset = 0; passOffset < ScrambleRounds; passOffset++)
                {
                    readCode = TextHelpers.Reverse(readCode);
                    readCode = Resources2.a(readCode, ScrambleA, ScrambleB, ScrambleC);
                }
                LicenseKey xp = new LicenseKey();
                xp.SetExpectedPrefix(master);
                xp.ResetBuffer(true);
                // After ResetBuffer the buffer has eight characters, so the first eight decoded
                // characters are parsed as the key, and the rest must equal GetHashOfCode(pass,
                // master).
                xp.ParseKey(readCode.Substring(0, xp.ToKeyString().Length));                
                string h2 = LicenseManager.GetHashOfCode(pass, master);
                string h1 = (readCode.Substring(xp.ToKeyString().Length));
                // The later checks can only clear b, so the prefix, versions, revision and
                // signature must all pass together with the hash.
                b = (h2 == h1);
                if (xp.MatchesPrefix() == false)
                {
                    b = false;
                }
                if (xp.GetVersionMinor() != ExpectedMinor)
                {
                    b = false;
                }
                if (xp.GetVersionMajor() != ExpectedMajor)
                {
                    b = false;
                }
                if (xp.GetRevision() > 255)
                {
                    b = false;
                }
                if (xp.GetSignature() > MaxSignature)
                {
                    b = false;
                }
            }
            catch
            {
                // Any exception, such as one from a serial that is too short or not valid hex,
                // makes the key invalid.
                b = false;
            }
            return b;
        }        

        private string[] GetAllLocationsForValue()
        {
            string[] key = new string[LocationCount];
            // The same machine id gives the same seed and therefore the same 256 names, as long as
            // string.GetHashCode returns the same value for that string. Separators are removed
            // first so that they do not change the seed.
            int hash = this.GetMachineId().Replace(GetSeparator(), "").GetHashCode();            
            Random rnd = new Random(hash);
            for (int i = 0; i < LocationCount; i++)
            {
                byte[] byServerId = new byte[16];
                rnd.NextBytes(byServerId);
                // Each name is a braced, uppercase GUID built from 16 random bytes.
                key[i] = "{" + new Guid(byServerId).ToString().ToUpper() + "}";
            }
            return key;
        }

        Guid BinaryToGuid(DateTime dt)
        {
            Guid      gd;         
            long      lValue = dt.ToBinary();
            byte[] byLo = BitConverter.GetBytes(lValue);
            // The Guid constructor requires exactly 16 bytes, so this works only when Resources2.A
            // turns the 8 bytes from ToBinary into 16.
            byte[] byHi = Resources2.A(byLo);          
            gd = new Guid(byHi);            
            return gd;
        }


        DateTime GuidToBinary(Guid gd)
        {
            // Returns DateTime.MinValue when the GUID cannot be turned back into a date.
            DateTime dtValue = DateTime.MinValue;
            try
            {                
                byte[] byHi    = gd.ToByteArray();
                byte[] byLo    = Resources2.a(byHi);
                long   lValue  = BitConverter.ToInt64(byLo, 0);                
                dtValue = DateTime.FromBinary(lValue);
            }
            catch { }
            return dtValue;
        }

         DateTime GetDateOfInstall()
        {
            DateTime dtValue;
            // Adds a per-machine 64-bit number, taken from the first eight ASCII bytes of the
            // transformed machine id, to the folder's creation time. The result is the stamp that
            // SetFileCreationTimes writes and FileTraceExists looks for.
            DateTime did = System.IO.File.GetCreationTime(GetEnvironmentPath());            
            long ddid = did.ToBinary();            
            string hash = this.GetMachineId().Replace(GetSeparator(), "");            
            hash = Resources2.A(hash);            
            hash = hash.Substring(0, 8);
            byte[] by = System.Text.Encoding.ASCII.GetBytes(hash);            
            long hsh = BitConverter.ToInt64(by, 0);            
            long dff = (ddid + hsh);            
            dtValue = System.DateTime.FromBinary(dff);
            return dtValue;
        }

        public bool Activate()
        {
            // File stamping and the marker file are attempted only when the registry step reports
            // success, which RegisterRegistryEntries does whenever it finishes without throwing.
            bool b = this.RegisterRegistryEntries();
            if (b)
            {                                
                this.SetFileCreationTimes();
                this.CreateMarkerFile();
            }
            return b;
        }

        public bool RegisterRegistryEntries()
        {
            string[] key = GetAllLocationsForValue();
            for (int i = 0; i < key.Length; i++)
            {
                string stKey = key[i];
                RegistryKey asKey = GetKey().CreateSubKey(stKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                RegistryKey      rk = asKey.CreateSubKey(Resources2.C("1X01XX000"), 
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                // Both date slots start at the current time. Every other subkey gets the text of
                // new Guid(), including the key and serial slots until SetStoredKey and
                // SetStoredSerial overwrite them.
                if (i == (int)StorageSlot.InstallDate)
                {
                    Guid gd = BinaryToGuid(DateTime.Now);
                    rk.SetValue("", gd.ToString());
                }
                else if (i == (int)StorageSlot.ExpiryDate)
                {
                    Guid gd = BinaryToGuid(DateTime.Now);
                    rk.SetValue("", gd.ToString());
                }
                else
                {
                    Guid gd = new Guid();
                    rk.SetValue("", gd.ToString());
                }
            }

            return true;
        }

        public bool SetFileCreationTimes()
        {
            // Returns true when at least one file got the stamp; each per-file failure is written
            // to the console and skipped.
            bool set = false;
            try
            {
                List<string> filenames = GetFullPathList(GetFilePattern());
                DateTime did = GetDateOfInstall();
                for (int i = 0; i < filenames.Count; i++)
                {
                    string filename = filenames[i];
                    try
                    {
                        System.IO.File.SetCreationTime(filename, did);
                        set = true;
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return set;
        }
        

        public bool CheckTraces()
        {
            // Stops at the first trace found, checking the registry, then the marker file, then
            // stamped files.
            bool set = RegistryTraceExists();
            if (!set)
            {
                set = this.MarkerFileExists();
                if (!set)
                {
                    set = FileTraceExists();
                }
            }
            return set;            
        }


        public bool RegistryTraceExists()
        {
            bool b = false;
            string[] key = GetAllLocationsForValue();
            for (int i = 0; i < key.Length; i++)
            {                
                // Any one of the 256 subkeys existing counts as a trace.
                if (GetKey().OpenSubKey(key[i]) != null)
                {                    
                    b = true;
                    break;
                }               
            }
            return b;
        }

        public bool FileTraceExists()
        {
            bool b = false;
            try
            {
                List<string> filenames = GetFullPathList(GetFilePattern());
                DateTime did = GetDateOfInstall();
                for (int i = 0; i < filenames.Count; i++)
                {
                    string filename = filenames[i];
                    // Requires an exact match with the computed stamp, so a file whose creation
                    // time was changed later no longer counts.
                    if (System.IO.File.GetCreationTime(filename) == did)
                    {
                        b = true;
                        break;
                    }
                }
            }
            catch { }
            return b;
        }

        string GetStrValue(int l)
        {
            string[] key = GetAllLocationsForValue();
            // OpenSubKey returns null for an absent key, so rk.GetValue then throws; callers such
            // as GetStoredKey and IsExpired catch that exception.
            RegistryKey rk = GetKey().OpenSubKey(key[l] + Resources2.C("1X01XX000"));
            string str = rk.GetValue("").ToString();
            return str;
        }

        private bool SetStrValue(int l, string str)
        {
            bool set = false;
            try
            {
                string[] key = GetAllLocationsForValue();
                RegistryKey rk = GetKey().OpenSubKey(key[l] + Resources2.C("1X01XX000"), true);
                rk.SetValue("", str);
            }
            catch { }
            return set;
        }

       
        DateTime GetDate(int l)
        {
            DateTime d;
            string str = GetStrValue(l);
            Guid gd = new Guid(str);
            d = GuidToBinary(gd);
            return d;
        }

        
        public void UpdateExpiry()
        {
            string[] key = GetAllLocationsForValue();
            RegistryKey rk = GetKey().OpenSubKey(key[(int)StorageSlot.ExpiryDate] + Resources2.C("1X01XX000"), true);
            string str = rk.GetValue("").ToString();
            Guid gd = new Guid(str);
            DateTime d = GuidToBinary(gd);
            // Moves the expiry-slot date forward to now only when it lies in the past; a later
            // date is left as it is.
            if (DateTime.Now > d)
            {
                Guid gd2 = BinaryToGuid(DateTime.Now);
                rk.SetValue("", gd2);
            }
        }

        void CollectFiles(string folder, List<string> list, string ext)
        {
            // Errors in the starting folder propagate to the caller, while an error inside any
            // subfolder is swallowed and that subtree is skipped.
            string[] files = System.IO.Directory.GetFiles(folder, ext);
            for (int i = 0; i < files.Length; i++)
            {
                list.Add(files[i]);
            }
            string[] folders = System.IO.Directory.GetDirectories(folder);
            for (int i = 0; i < folders.Length; i++)
            {
                try
                {
                    CollectFiles(folders[i], list, ext);
                }
                catch { }
            }
        }

        List<string> GetFullPathList(string ext)
        {
            List<string> list = new List<string>();
            CollectFiles(GetEnvironmentPath(), list, ext);            
            return list;
        }

        string FileName(string CodeVal)
        {
            // Builds a machine-specific name: the id is transformed, reversed, transformed again
            // and turned to hex. The first 10 digits get a fixed suffix, and the result goes into
            // the environment-path folder behind a fixed prefix.
            string fn = Resources2.A(CodeVal, GetPassPhrase(), GetSaltValue(), GetHashAlgorithm(), 10, GetInitVector(), 256);
            fn = TextHelpers.Reverse(fn);
            fn = Resources2.A(fn);
            fn = ToHexString(fn);
            fn = fn.Substring(0, 10) + Resources2.C("X00000XXt10");
            string fileName = System.IO.Path.Combine(GetEnvironmentPath(), Resources2.C("XX00XX111XX11011XX111XX_1X0X1") + fn);
            return fileName;
        }

        public bool CreateMarkerFile()
        {
            bool set = false;
            string fileName = FileName(this.GetMachineId());
            // File.Create overwrites an existing marker, and the empty file is closed at once
            // because MarkerFileExists checks only that it exists.
            FileStream fs = System.IO.File.Create(fileName);
            if (fs != null)
            {                
                fs.Close();
                if (File.Exists(fileName))
                {
                    set = true;
                }
            }
            return set;
        }

        public bool MarkerFileExists()
        {
            bool set = false;
            string fileName = FileName(this.GetMachineId());
            set = System.IO.File.Exists(fileName);            
            return set;
        }
    }
}
