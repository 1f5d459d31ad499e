/*
 * Names submit options as distinct powers of two so they combine with bitwise OR;
 * soRequestStatusReport | soMessageClass1 is 1 + 128 = 129.
 */
using System.Runtime.InteropServices;

namespace meldetec
{
    [ComVisible(true)]
    public enum SubmitOptionEnum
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
