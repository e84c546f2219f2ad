/*
 * Validates a 16-character license ID of the shape X-XXXX-XXXX-XXXX and reports what kind of ID it
 * is. idValid walks the characters by 1-based position and checks the item-type letter, the
 * product-type letter, the delimiters and that every other character is in idMap. Along the way it
 * sums each character's alphabet index times its position, and that sum modulo the alphabet size
 * must match the checksum character. The Get* accessors expose the flag bits so that callers can
 * test the returned bitmask.
 */
using System;

namespace PrivaNex
    {
    public class IDChecker
        {

        #region Constants
        private static String ENTITLEMENT_ID_PREFIX = "E";
        private static String LINEITEM_ID_PREFIX = "A";
        private static String PRODUCTTYPE_COMMERCIAL = "C";
        private static String PRODUCTTYPE_FREE = "F";

        /// <summary>
        /// This 31-symbol alphabet leaves out I, O, Q, 0 and 1. A character's index here is its
        /// value in the checksum, so reordering the array changes which IDs pass.
        /// </summary>
        private static char[] idMap = new char[] {'A', 'B', 'C', 'D', 'E', 'F',
			'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'R', 'S', 'T',
			'U', 'V', 'W', 'X', 'Y', 'Z', '2', '3', '4', '5', '6',
			'7', '8', '9'
		};
        /// <summary>
        /// The length is taken from a sample ID, which gives 16.
        /// </summary>
        private static int ACTIVATION_ID_LENGTH = "A-W3G5-CX9D-TW7N".Length;
        /// <summary>
        /// This position and the other positions below are 1-based, matching the loop counter in
        /// idValid.
        /// </summary>
        private static int CHECKSUM_POS = 14;
        private static char ID_DELIMITER = '-';
        private static char ID_A = LINEITEM_ID_PREFIX[0];
        private static char ID_E = ENTITLEMENT_ID_PREFIX[0];
        private static char ID_C = PRODUCTTYPE_COMMERCIAL[0];
        private static char ID_F = PRODUCTTYPE_FREE[0];
        private static int PRODUCTTYPE_POS = 8;
        private static int ITEMTYPE_POS = 1;

        /// <summary>
        /// Each flag is a distinct bit, so idValid can OR one product-type flag with one item-type
        /// flag.
        /// </summary>
        private static int FREE = 0x01;
        private static int COMMERCIAL = 0x02;
        private static int ACTIVATION = 0x04;
        private static int ENTITLEMENT = 0x08;

        #endregion
        private IDChecker()
            {
            }

        /**
         * @return License applicable productType (FREE|COMMERCIAL) ID accumulated along
         *         with id type {@link #ENTITLEMENT ENTITLEMENT}| {@link #ACTIVATION ACTIVATION}if
         *         ID is valid, <tt>0</tt> return value indicates the provided id
         *         is invalid
         */
        public static int idValid(String id)
            {
            // A valid ID always yields exactly two bits. For example, a leading 'A' with 'C' at
            // position 8 gives ACTIVATION|COMMERCIAL = 0x06, so any nonzero result means the ID is
            // valid.
            int idBits = 0;
            int weightedSum = 0;
            char charAt;
            int cardinal = 0;
            char checkSignFromId = ' ';

            // Uppercasing first lets lowercase input pass the letter and alphabet checks.
            id = id.ToUpper();
            if (id.Length != ACTIVATION_ID_LENGTH)
                {
                return 0;
                }

            for (int i = 1; i <= ACTIVATION_ID_LENGTH; i++)
                {
                charAt = id[i - 1];
                if (i == ITEMTYPE_POS)
                    {
                    if (charAt != ID_A && charAt != ID_E)
                        {
                        return 0;
                        }
                    idBits |= charAt == ID_A ? ACTIVATION : ENTITLEMENT;
                    }
                if (i == PRODUCTTYPE_POS)
                    {
                    if (charAt != ID_C && charAt != ID_F)
                        {
                        return 0;
                        }
                    idBits |= charAt == ID_C ? COMMERCIAL : FREE;
                    }

                // Positions 2, 7 and 12 must be '-'. Every other position, including the checksum
                // character, must come from idMap.
                if ((i == 2) || (i == 7) || (i == 12))
                    {
                    if (charAt != ID_DELIMITER)
                        {
                        return 0;
                        }
                    }

                else if (GetCardinalByValue(charAt) == -1)
                    {
                    return 0;
                    }
                // The checksum character is held aside instead of being summed. Each other
                // character adds its index times its position, so 'C' (index 2) at position 8 adds
                // 16.
                if (i == CHECKSUM_POS)
                    {
                    checkSignFromId = charAt;
                    }
                else if (charAt != ID_DELIMITER)
                    {
                    cardinal = GetCardinalByValue(charAt);
                    weightedSum += cardinal * i;
                    }
                }
            // Reducing the sum modulo 31 keeps it a valid index for GetValueByCardinal.
            weightedSum = weightedSum % (idMap.Length);

            if (checkSignFromId != GetValueByCardinal(weightedSum))
                {
                return 0;
                }

            return idBits;
            }

        /// <summary>
        /// Searches idMap linearly and returns the alphabet index, or -1 for any character outside
        /// idMap, including '-'.
        /// </summary>
        private static int GetCardinalByValue(char character)
            {
            for (int i = 0; i < idMap.Length; i++)
                {
                if (character == idMap[i])
                    {
                    return i;
                    }
                }
            return -1;
            }

        private static char GetValueByCardinal(int cardinal) {
            return idMap[cardinal];
        }

        public static int GetEntitlement() { return ENTITLEMENT; }
        public static int GetActivation() { return ACTIVATION; }
        public static int GetFree() { return FREE; }
        public static int GetCommercial() { return COMMERCIAL; }
        }
    }
