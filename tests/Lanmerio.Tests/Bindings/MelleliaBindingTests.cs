/*
 * Checks that the SDK binding's UpdatePushToken passes its call through to the Java method. The
 * test creates an Application and passes Application.Context with a token, then finds the last
 * recorded JNI call to updatePushToken with that token. It asserts the Java class, the SDK
 * instance as target, and the argument list: the application created here and the token.
 */
using System.Linq;
using Android.App;
using Cloud.Mellelia.Mobile_sdk;
using Java.Interop;
using Xunit;

namespace Lanmerio.Tests.Bindings
{
    public class MelleliaBindingTests
    {
        [Fact]
        public void UpdatePushToken_ReachesTheSdkWithTheToken()
        {
            // The assertion below expects this instance as the first argument, so
            // Application.Context must return it.
            var application = new Application();
            const string token = "firebase-token-7421";

            // As FirebasePushNotificationsService.OnNewToken hands a new Firebase token to the SDK.
            Mellelia.Instance.UpdatePushToken(global::Android.App.Application.Context, token);

            // The member id is the JNI signature: a Context and a String in, void out. Taking the
            // last matching call keeps earlier calls with the same token from being picked.
            var call = JniRuntimeLog.Calls.Last(c => c.MemberId == "updatePushToken.(Landroid/content/Context;Ljava/lang/String;)V"
                && c.Arguments.Contains(token));
            Assert.Equal("cloud/mellelia/mobile_sdk/Mellelia", call.JniType);
            Assert.Same(Mellelia.Instance, call.Target);
            Assert.Equal(new object[] { application, token }, call.Arguments);
        }
    }
}
