/*
 * Checks and stores a registration name and product code under the current user's GizmoRip
 * registry key. isValidCode cleans the code, maps up to 24 symbols to numbers, and recomputes the
 * derived positions from the seed positions. It then re-encodes them, mixing in characters of the
 * reversed, repeated user name, and compares the result with the cleaned code. isValidSavedCode
 * reads the stored pair and runs the same check, while saveRegistrationInfo and
 * deleteRegistrationInfo write or remove the key. The symbol table that the constructor fills is
 * shared by both translation helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace gizmorip4
{
    class RegistrationCode
    {
        /// <summary>
        /// Symbol-to-value table in which each value from 0 to 33 appears exactly once, so
        /// translate_number can search it in reverse. Keys are compared case-sensitively.
        /// </summary>
        private Dictionary<string, int> codes = new Dictionary<string, int>();

        public RegistrationCode()
        {
            initCodes();
        }

        private void initCodes()
        {
            codes.Add("Z", 0);
            codes.Add("1", 1);
            codes.Add("Y", 2);
            codes.Add("2", 3);
            codes.Add("X", 4);
            codes.Add("3", 5);
            codes.Add("W", 6);
            codes.Add("4", 7);
            codes.Add("V", 8);
            codes.Add("5", 9);
            codes.Add("U", 10);
            codes.Add("6", 11);
            codes.Add("T", 12);
            codes.Add("7", 13);
            codes.Add("S", 14);
            codes.Add("8", 15);
            codes.Add("R", 16);
            codes.Add("9", 17);
            codes.Add("Q", 18);
            codes.Add("P", 19);
            codes.Add("N", 20);
            codes.Add("M", 21);
            codes.Add("L", 22);
            codes.Add("K", 23);
            codes.Add("J", 24);
            codes.Add("i", 25);
            codes.Add("H", 26);
            codes.Add("G", 27);
            codes.Add("F", 28);
            codes.Add("E", 29);
            codes.Add("D", 30);
            codes.Add("C", 31);
            codes.Add("B", 32);
            codes.Add("A", 33);
        }

        public bool isValidSavedCode()
        {                        
            // open the registry key
            RegistryKey HKCU = Registry.CurrentUser;
            // Opened writable; a missing key gives null, which is reported as not registered.
            HKCU = HKCU.OpenSubKey("Software\\GizmoRip", true);

            if (HKCU == null)
            {
                return false;
            }

            // get the saved registration name and the saved product code
            String regName = (String)HKCU.GetValue("RegistrationName");
            // A missing value gives null, which isValidCode rejects; a value stored as a
            // non-string type makes the cast throw.
            String regCode = (String)HKCU.GetValue("ProductCode");

			// determine if the code is valid
			return this.isValidCode(regCode, regName);
        }

		public bool isValidCode(String RegistrationCode, String UserName)
		{
            // A null or empty code or name fails at once, before any parsing.
            if( String.IsNullOrEmpty(RegistrationCode) )
            {
                return false;
            }

            if (String.IsNullOrEmpty(UserName))
            {
                return false;
            }

            // trim the user name, and clean and trim the product code
            UserName = UserName.Trim();
            // Quotes are removed from the code itself, so the final comparison is against this
            // quote-free, trimmed text, which still includes its dashes.
            RegistrationCode = RegistrationCode.Replace("\"", "");
            RegistrationCode = RegistrationCode.Trim();

            // remove dashes (and "")
            String RegistrationCodeWithoutDashes = RegistrationCode;
            RegistrationCodeWithoutDashes = RegistrationCodeWithoutDashes.Replace("\"", "");
            // Only this dash-free copy feeds the decoder, and unknown symbols such as inner spaces
            // decode as 0 rather than failing.
            RegistrationCodeWithoutDashes = RegistrationCodeWithoutDashes.Replace("-", "");

            // populate the registration key with the values the symbols represent
            int index = 0;
            // Positions past the code's length stay 0, and symbols after the 24th are ignored.
            int[] register_key = new int[24];

            foreach(char c in RegistrationCodeWithoutDashes)
            {
                if(index < 24)
                {
                    // initialize the registration key with the code
                    register_key[index] = this.translate_character(c);
                    index++;               
                }
            }

            // calculate the register key
            register_key = generate_codes(register_key);

            // remove spaces and " from the user name
            UserName = UserName.Replace(" ", "");
            UserName = UserName.Replace("\"", "");

            // repeat the user name five times and reverse it
            UserName = UserName + UserName + UserName + UserName + UserName;
            // Five copies give more than 23 characters only when the cleaned name has at least
            // five characters; shorter names leave generated_code empty.
            UserName = ReverseString(UserName);

            // convert the register key back into a registration code based on the user name passed in
            index = 0;
            String generated_code = "";

            int name_index;
            if (UserName.Length > 23)
            {
                name_index = 0;
                foreach (int i in register_key)
                {
                    // A dash goes before indexes 6, 12 and 18, giving four groups of six symbols.
                    if (index % 6 == 0 && index != 0)
                    {
                        generated_code += "-";
                    }

                    // The first two symbols of each group are seeds and are re-encoded unchanged.
                    // The other four are shifted by a name character's code modulo 34, using 16
                    // name characters in order; for example, value 5 plus a character code of 97
                    // (97 % 34 = 29) gives 34, which encodes as value 0.
                    if (index % 6 == 0 || (index - 1) % 6 == 0)
                    {
                        generated_code += this.translate_number(register_key[index]);
                    }
                    else
                    {
                        generated_code += this.translate_number(register_key[index] + ((int)UserName[name_index++] % 34));
                    }
                    index++;
                }
            }

            // The match is exact and case-sensitive, so the input must have dashes in the same
            // places.
            if (generated_code.Equals(RegistrationCode))
            {
                return true;
            }
            return false;
		}

        private string ReverseString(string str)
        {
            char[] arr = str.ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        /// <summary>
        /// Unknown characters map to 0 instead of raising an error.
        /// </summary>
        private int translate_character(char input_char)
        {
            if(codes.ContainsKey(input_char.ToString()))
            {
                return codes[input_char.ToString()];
            }
           
            return 0;
        }

        private String translate_number(int num)
        {
            // Seeds lie in 2..35 after generate_codes, so the smallest difference is -33 and one
            // addition of 34 is enough; for example, -5 becomes 29.
            if (num < 0)
            {
                num = num + 34;
            }
            num = num % 34;

            // For any num of -34 or more, the result lies in 0..33, so a matching symbol is found
            // here.
            foreach(KeyValuePair<String, int> obj in codes)
            {
                if(obj.Value == num)
                {
                    return obj.Key;
                }
            }

            return "";
        }

        /// <summary>
        /// Modifies the passed array in place and returns that same array.
        /// </summary>
        private int[] generate_codes(int[] key)
        {
            // if the key has all its parts, generate the full key
            if(key.Count() == 24)
            {
                // check for invalid bits
                if(key[0] < 2)
                {
                    key[0] += 34;
                }

                if(key[1] < 2)
                {
                    key[1] += 34;
                }

                if(key[6] < 2)
                {
                    key[6] += 34;
                }

                if(key[7] < 2)
                {
                    key[7] += 34;
                }

                if(key[12] < 2)
                {
                    key[12] += 34;
                }

                if(key[13] < 2)
                {
                    key[13] += 34;
                }

                if(key[18] < 2)
                {
                    key[18] += 34;
                }

                if(key[19] < 2)
                {
                    key[19] += 34;
                }

                // generate the bits
                key[2] = key[0] + key[1];
                key[3] = key[0] - key[1];
                key[4] = key[0] % key[1];
                key[5] = key[1] % key[0];

                key[8] = key[6] - key[7];
                key[9] = key[6] + key[7];
                key[10] = key[6] % key[7];
                key[11] = key[7] % key[6];

                key[14] = key[12] - key[13];
                key[15] = key[12] + key[13];
                key[16] = key[12] % key[13];
                key[17] = key[13] % key[12];

                key[20] = key[18] + key[19];
                key[21] = key[18] - key[19];
                key[22] = key[18] % key[19];
                key[23] = key[19] % key[18];
            }

            return key;
        }

        public void saveRegistrationInfo(string RegistrationCode, string UserName)
        {                       
            // open the registry key
            RegistryKey HKCU = Registry.CurrentUser;
            // Opened writable so the values can be set.
            HKCU = HKCU.OpenSubKey("Software\\GizmoRip", true);

            if( HKCU == null )
            {
                // didn't exist, open Software
                HKCU = Registry.CurrentUser;
                HKCU = HKCU.OpenSubKey("Software", true);

                // create the key
                HKCU.CreateSubKey("GizmoRip");

                // re-open the key
                HKCU = HKCU.OpenSubKey("GizmoRip", true);
            }

            // set the registration name and product code
            HKCU.SetValue("RegistrationName", UserName);
            // The values are stored uncleaned; isValidCode cleans them again on each check.
            HKCU.SetValue("ProductCode", RegistrationCode);
        }

        public void deleteRegistrationInfo()
        {
            // open the registry key
            RegistryKey HKCU = Registry.CurrentUser;
            // DeleteSubKeyTree throws if GizmoRip does not exist.
            HKCU = HKCU.OpenSubKey("Software", true);
            HKCU.DeleteSubKeyTree("GizmoRip");
        }
    }
}
