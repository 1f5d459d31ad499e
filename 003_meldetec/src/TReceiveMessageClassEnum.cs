/*
 * Classifies received traffic as a message or a response and by message type. Login, logout,
 * submit, deliver and alive each have their response at the next value, e.g. mtSubmit 5 and
 * mtSubmitRsp 6, and mtUnknown is 0, the default.
 */
namespace meldetec
{
    internal enum TReceiveMessageClassEnum
    {
        mtMessage = 0,
        mtResponse = 1
    }

    internal enum TReceiveMessageTypeEnum
    {
        mtUnknown = 0,
        mtLogin = 1,
        mtLoginRsp = 2,
        mtLogout = 3,
        mtLogoutRsp = 4,
        mtSubmit = 5,
        mtSubmitRsp = 6,
        mtDeliver = 7,
        mtDeliverRsp = 8,
        mtStatusReport = 9,
        mtAlive = 10,
        mtAliveRsp = 11,
        mtRequestDeliveryRsp = 12,
        mtQueryRsp = 13,
        mtDeleteRsp = 14,
        mtDataRsp = 15,
        mtGeneralError = 16,
        mtNack = 17
    }
}
