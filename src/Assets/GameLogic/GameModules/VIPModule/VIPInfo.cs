/*
 * Plain data holders. One pairs two VIP flags with VIP and salary data; the other pairs a recharge
 * product id with its data.
 */
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.VIPModule
{
    public class VIPInfo
    {
        public bool GetVipGift;
        public bool GetVipSalary;
        public VipData BasData;
        public VipSalaryData SalaryData;

        /// <summary>
        /// Stores each argument as given, with no checks.
        /// </summary>
        public VIPInfo(bool getGift,bool getSalary,VipData baseData,VipSalaryData salaryData)
        {
            GetVipGift = getGift;
            GetVipSalary = getSalary;
            BasData = baseData;
            SalaryData = salaryData;
        }
    }

    public class RechargeShopProduct
    {
        public string ProductID;
        public RechargeInfoData BaseData;

        public RechargeShopProduct(string id, RechargeInfoData data)
        {
            ProductID = id;
            BaseData = data;
        }
    }
}
