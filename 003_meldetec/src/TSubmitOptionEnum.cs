/*
 * Internal copy of SubmitOptionEnum with the same names and bit values, so casting an Options
 * value between the two keeps every flag.
 */
namespace meldetec
{
    internal enum TSubmitOptionEnum
    {
        soRequestStatusReport = 1,
        soDirectDisplay = 2,
        soDeliveryTimeRelative = 4,
        soDeliveryTimeAbsolute = 8,
        soValidityPeriodRelative = 16,
        soValidityPeriodAbsolute = 32,
        soMessageClass0 = 64,
        soMessageClass1 = 128,
        soMessageClass2 = 256,
        soMessageClass3 = 512,
        soZeroSMS = 2048
    }
}
