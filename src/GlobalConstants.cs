/*
 * Holds process-wide settings as public members of one sealed class: section ids for eat-in and
 * carry-out, order-type codes 0 to 4, a page counter, separator and prefix strings, and cashier
 * and waiter login flags. The static fields are mutable and shared by every form, while the const
 * values are fixed at compile time.
 */
using System;

namespace POSConfig
{
    public sealed class GlobalConstants
    {
        public static int intSectionIdforEatin = 1;
        public static int intSectionIdforCarryout = 2;
        //EatIn means DineIn
        //CarryOut means Packageout,PickUp

        public const int ORDER_TYPE_DELIVERY = 0;
        public const int ORDER_TYPE_DINE_IN = 1;
        public const int ORDER_TYPE_WAIT = 2;
        public const int ORDER_TYPE_PICKUP = 3;
        public const int ORDER_TYPE_BUFFET = 4;

        public static string strCustomerName = String.Empty;
        
        public static int intCurrentPageNo = 1;
        public static string strComboSeparator = "Z50";

        public static string preStringOfSubItem = "***";
        public static int intMaxNumber = 5;

        public const string ADD_TAX_FOR_DINE_IN_ONLY = "AddTaxForDineInOnly";
        public static bool blnHasAddPackageTB = false;


        public static int CurrentCashierID = -1;


        public static bool blnCashierLogin = false;
        public static bool blnWaiterLogin = false;

    }
}
