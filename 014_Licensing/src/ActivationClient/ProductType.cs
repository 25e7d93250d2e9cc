/*
 * Purchasable editions and upgrades with fixed numeric codes used during activation.
 */
namespace ActivationClient
{
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public enum ProductType
    {
        /// <summary>
        /// Codes start at 2, so default(ProductType), which is 0, matches no member.
        /// </summary>
        MC_V3_Basic = 2,
        MC_V3_Pro = 3,
        MC_V3_Premium = 4,
        MC_V3_UpgradeBasicToPro = 5,
        MC_V3_UpgradeBasicToPremium = 6,
        MC_V3_UpgradeProToPremium = 7,
        CartTamer_V1 = 8
    }
}
