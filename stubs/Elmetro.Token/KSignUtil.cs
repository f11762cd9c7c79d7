// STAND-IN: the vendor's certificate signer (KSign), which signs with the institution's certificate on
// Windows, can't be had here. This plain stand-in lets TokenService.GetSignedData run: it returns the
// plain data Base64-encoded as "signed" data. It signs nothing and proves nothing.
using System;
using System.Text;
using Elmetro.Token.Model;

namespace Elmetro.Token.Util
{
    internal class KSignUtil
    {
        public Sign GetSignedData(string plainData)
        {
            Sign sign = new Sign();
            sign.OrgData = plainData;
            sign.SigData = Convert.ToBase64String(Encoding.UTF8.GetBytes(plainData ?? string.Empty));
            sign.Success = true;
            return sign;
        }
    }
}
