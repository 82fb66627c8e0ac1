/*
 * Turns a library error code into display text by matching the code's unsigned value against a
 * fixed table and fetching the matching text by key through Manager, which the static import of
 * Resources brings into scope. The zero code yields an empty string, and any unlisted code yields
 * a generic message with the code formatted in. The single static method keeps no state, so
 * callers may use it from anywhere in any order.
 */
using System;
using static Calbelia.Pen.Device.Resources;
using LplsLib;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// Maps LplsLib error codes to localized, user-facing messages loaded through the Manager
	/// resource lookup.
	/// </summary>
	public class Error
	{
		/// <summary>
		/// Returns an empty string for the zero code, so callers can treat an empty result as "no
		/// error". Only the server-error code reads args, and it needs args[0].
		/// </summary>
		public static string GetDescription(ErrorCodes code, params Object[] args)
		{
			// Every case except zero assigns res, so an empty result marks the zero code rather
			// than a failed lookup path through the switch.
			string res = string.Empty;

			// The switch compares the code as an unsigned value, because the enum values sit above
			// int.MaxValue. Switching on the enum would need every constant declared on
			// ErrorCodes.
			switch ((uint) code)
			{
				// Zero means success, so res stays empty.
				case 0x00000000:
					// Zero must stay its own case; without it, zero would reach the default branch
					// and come back as the generic message, so callers could no longer test for
					// empty.
					break;
				// The order of the cases has no effect on matching, since each label is a distinct
				// constant. C# rejects a duplicate case label at compile time, so adding a code
				// that is already listed will not build.
				case 0x80040305:
					// The resource key is a plain string, so the compiler does not check it. A key
					// that does not match an entry in the resources is only noticed when that code
					// is actually described.
					res = Manager.GetString("ErrorEvmetixBadConfig");
					break;
				case 0x80040303:
					res = Manager.GetString("ErrorEvmetixDiskFull");
					break;
				case 0x80040302:
					res = Manager.GetString("ErrorEvmetixDownloadAborted");
					break;
				case 0x80040323:
					res = Manager.GetString("ErrorEvmetixEplsMustReset");
					break;
				case 0x80040324:
					res = Manager.GetString("ErrorEvmetixEplsPatternAlreadyUsed");
					break;
				case 0x80040325:
					res = Manager.GetString("ErrorEvmetixEplsPenNotActive");
					break;
				case 0x80040326:
					res = Manager.GetString("ErrorEvmetixEplsProviderAccessDenied");
					break;
				case 0x8004031A:
					res = Manager.GetString("ErrorEvmetixGplsAuthenticationFailed");
					break;
				case 0x80040319:
					res = Manager.GetString("ErrorEvmetixGplsBusy");
					break;
				case 0x80040317:
					res = Manager.GetString("ErrorEvmetixGplsEncryptionFailed");
					break;
				case 0x80040327:
					res = Manager.GetString("ErrorEvmetixGplsEplsOnly");
					break;
				case 0x8004031B:
					res = Manager.GetString("ErrorEvmetixGplsMalFormedResponse");
					break;
				case 0x80040330:
					res = Manager.GetString("ErrorEvmetixGplsPenLockedAdmin");
					break;
				case 0x80040316:
					res = Manager.GetString("ErrorEvmetixGplsPenLockedUser");
					break;
				case 0x80040328:
					res = Manager.GetString("ErrorEvmetixGplsPenUnknown");
					break;
				case 0x8004031D:
					res = Manager.GetString("ErrorEvmetixGplsServiceInActive");
					break;
				case 0x8004031C:
					res = Manager.GetString("ErrorEvmetixGplsServiceLocked");
					break;
				case 0x80040318:
					res = Manager.GetString("ErrorEvmetixGplsServiceNotCompatible");
					break;
				case 0x80040315:
					res = Manager.GetString("ErrorEvmetixGplsServiceNotFound");
					break;
				case 0x80040311:
					res = Manager.GetString("ErrorEvmetixInternetConnectionFailed");
					break;
				case 0x80040314:
					res = Manager.GetString("ErrorEvmetixInternetMalformedResponse");
					break;
				case 0x80040312:
					res = Manager.GetString("ErrorEvmetixInternetNameNotResolved");
					break;
				case 0x80040313:
					res = Manager.GetString("ErrorEvmetixInternetTimeout");
					break;
				case 0x80040310:
					res = Manager.GetString("ErrorEvmetixInternetUnexpected");
					break;
				// This code and the out-of-memory and unexpected codes sit outside the 0x800403xx
				// block. They get their own entries so the generic fallback does not handle them.
				case 0x80070057:
					// The cast to uint keeps the full bit pattern, so this label matches the code
					// whatever its signed reading would be.
					res = Manager.GetString("ErrorEvmetixInvalidArg");
					break;
				case 0x80040306:
					res = Manager.GetString("ErrorEvmetixNoNetwork");
					break;
				case 0x8004030C:
					res = Manager.GetString("ErrorEvmetixNotAllowed");
					break;
				case 0x8007000E:
					res = Manager.GetString("ErrorEvmetixOutOfMemory");
					break;
				case 0x8004032A:
					res = Manager.GetString("ErrorEvmetixPenAccessNotAllowed");
					break;
				case 0x80040301:
					res = Manager.GetString("ErrorEvmetixPenNotConnected");
					break;
				case 0x8004030F:
					res = Manager.GetString("ErrorEvmetixPenVersion");
					break;
				case 0x80040331:
					res = Manager.GetString("ErrorEvmetixRedirectionNotEnabled");
					break;
				// This is the only message with a placeholder. The caller must pass the server
				// status as an int in args[0], or the cast and indexing throw.
				case 0x80040307:
					// The (int) here is an unboxing cast, so args[0] must be a boxed int exactly.
					// A boxed long or short throws InvalidCastException even when its value would
					// fit.
					res = string.Format(Manager.GetString("ErrorEvmetixServerError"), (int) args[0]);
					break;
				case 0x80040322:
					res = Manager.GetString("ErrorEvmetixServiceAbort");
					break;
				case 0x80040329:
					res = Manager.GetString("ErrorEvmetixServiceAbortClicked");
					break;
				case 0x8004031E:
					res = Manager.GetString("ErrorEvmetixServiceConnectionFailed");
					break;
				case 0x8004032C:
					res = Manager.GetString("ErrorEvmetixServiceEncryptFailed");
					break;
				case 0x80040321:
					res = Manager.GetString("ErrorEvmetixServiceMalformedResponse");
					break;
				case 0x80040320:
					res = Manager.GetString("ErrorEvmetixServiceNameNotResolved");
					break;
				case 0x8004031F:
					res = Manager.GetString("ErrorEvmetixServiceTimeout");
					break;
				case 0x8004032B:
					res = Manager.GetString("ErrorEvmetixServiceUnexpected");
					break;
				case 0x8004032D:
					res = Manager.GetString("ErrorEvmetixUnsupportInstruction");
					break;
				case 0x8004032E:
					res = Manager.GetString("ErrorEvmetixUnsupportInstructionConfirm");
					break;
				case 0x8004032F:
					res = Manager.GetString("ErrorEvmetixUnsupportShowText");
					break;
				case 0x80040304:
					res = Manager.GetString("ErrorEvmetixShareViolation");
					break;
				case 0x8004030E:
					res = Manager.GetString("ErrorEvmetixStrokeStorageVersion");
					break;
				case 0x8004030D:
					res = Manager.GetString("ErrorEvmetixSyncInProgress");
					break;
				case 0x8004030A:
					res = Manager.GetString("ErrorEvmetixTemplateSPFileNotFound");
					break;
				case 0x80040309:
					res = Manager.GetString("ErrorEvmetixTemplateSPFormat");
					break;
				case 0x8004030B:
					res = Manager.GetString("ErrorEvmetixTemplateSPUnknown");
					break;
				case 0x80040308:
					res = Manager.GetString("ErrorEvmetixTemplateSPVersion");
					break;
				case 0x8000FFFF:
					res = Manager.GetString("ErrorEvmetixUnexpected");
					break;
				// The codes from here on carry on past the earlier block. They are matched in the
				// same way, and their position in the switch changes nothing.
				case 0x80040339:
					res = Manager.GetString("ErrorEvmetixPadNotFound");
					break;
				case 0x80040336:
					res = Manager.GetString("ErrorEvmetixAccessDenied");
					break;
				case 0x80040338:
					res = Manager.GetString("ErrorEvmetixGplsPenLocked");
					break;
				case 0x8004033C:
					res = Manager.GetString("ErrorEvmetixGplsPenHasNoSubscription");
					break;
				case 0x8004033A:
					res = Manager.GetString("ErrorEvmetixGplsHttpResponseError");
					break;
				case 0x80040346:
					res = Manager.GetString("ErrorEvmetixGplsWrongContentType");
					break;
				case 0x80040347:
					res = Manager.GetString("ErrorEvmetixGplsNoReport");
					break;
				case 0x8004033D:
					res = Manager.GetString("ErrorEvmetixServiceHttpResponseError");
					break;
				case 0x80040348:
					res = Manager.GetString("ErrorEvmetixServiceWrongContentType");
					break;
				case 0x80040349:
					res = Manager.GetString("ErrorEvmetixServiceNoReport");
					break;
				case 0x8004033E:
					res = Manager.GetString("ErrorEvmetixGplsUnexpectedError");
					break;
				case 0x8004033F:
					res = Manager.GetString("ErrorEvmetixNoSuchPage");
					break;
				case 0x80040334:
					res = Manager.GetString("ErrorEvmetixDiskReadError");
					break;
				case 0x80040335:
					res = Manager.GetString("ErrorEvmetixDiskWriteError");
					break;
				case 0x80040344:
					res = Manager.GetString("ErrorEvmetixEpls1XActivationSet");
					break;
				case 0x80040332:
					res = Manager.GetString("ErrorEvmetixEplsIncorrectActivationKey");
					break;
				case 0x80040342:
					res = Manager.GetString("ErrorEvmetixEplsPnpActivationAuthentificationError");
					break;
				case 0x80040345:
					res = Manager.GetString("ErrorEvmetixEplsPnpActivationError");
					break;
				case 0x80040340:
					res = Manager.GetString("ErrorEvmetixEplsPnpActivationNotSupported");
					break;
				case 0x80040341:
					res = Manager.GetString("ErrorEvmetixEplsPnpActivationSessionTimeout");
					break;
				case 0x80040343:
					res = Manager.GetString("ErrorEvmetixEplsPnpActivationXmlError");
					break;
				case 0x8004033B:
					res = Manager.GetString("ErrorEvmetixGplsSubscriptionLocked");
					break;
				case 0x80040337:
					res = Manager.GetString("ErrorEvmetixMalformedResponse");
					break;
				case 0x80040333:
					res = Manager.GetString("ErrorEvmetixStrokeStorageNotFound");
					break;
				// Any code not listed falls through to a generic message with the raw code
				// formatted in, so new library codes still produce text instead of an empty
				// string.
				default:
					// The code is passed boxed as an enum, so the placeholder shows the ErrorCodes
					// member name when one exists for this value. Otherwise it shows the decimal
					// number, not the hex form used in the case labels.
					res = string.Format(Manager.GetString("ErrorAnotointernalCOMError"), code);
					break;
			}
			// There is a single exit, and each path through the switch has set res by this point.
			return res;
		}
	}
}
