using System;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Android.Authorization
{
    /// <summary>
    /// The sign-up screen under the name the loyalty flow opens it by; the same screen as
    /// RegisterFragment over SignUpViewModel.
    /// </summary>
    internal class SignUpFragment : RegisterFragment
    {
        public SignUpFragment(Func<SignUpViewModel.Parameter, SignUpViewModel> newViewModel)
            : base(newViewModel)
        {
        }
    }
}
