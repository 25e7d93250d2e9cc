/*
 * The encryption of the registry values (licence key, trial start). Encrypting hands on to Hash, the only
 * encoding this version holds; the licence values stay hidden: DecryptString decodes nothing,
 * so a stored value reads as no licence and a stored trial start as expired.
 */
namespace Licensing
{
    internal class Crypto
    {
        public string EncryptString(string value)
        {
            return Hash.GetEncryptedData(value);
        }

        public string DecryptString(string value)
        {
            return string.Empty;
        }
    }
}
