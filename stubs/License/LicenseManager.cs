// Stand-in for the licensing library and its licence server, which can't be had here.
// The licence server always refuses: no key and no trial is ever granted, so the state is never Valid or Activated.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace License {
    /// <summary>
    /// States of a licence, as LicenseWindow compares them.
    /// </summary>
    public enum LicenseState {
        NotFound,
        Valid,
        Expired,
        Activated,
        Disabled
    }

    /// <summary>
    /// Class <c>LicenseManager</c> asks the licence server, which refuses every key and every trial.
    /// </summary>
    public class LicenseManager {
        public static LicenseManager Create() {
            return new LicenseManager();
        }

        public void CheckAndUpdateTrial() {
        }

        public LicenseState GetLicenseState() {
            return LicenseState.NotFound;
        }

        public int GetTrialDaysLeft() {
            return 0;
        }

        public string GetLicenseKey() {
            return "";
        }

        public Dictionary<string, string> GetUserData() {
            return new Dictionary<string, string> { { "name", "" }, { "email", "" }, { "organization", "" } };
        }

        public Task<string> ActivateLicense(string key, string name, string organization, string email) {
            return Task.FromResult("Licenčni poslužitelj odbio je aktivaciju.");
        }

        public Task<string> DeactivateLicense() {
            return Task.FromResult("Licenčni poslužitelj odbio je deaktivaciju.");
        }

        public Task<Dictionary<string, string>> CheckTrialOnline() {
            return Task.FromResult(new Dictionary<string, string> { { "trial", "NotFound" } });
        }
    }

    /// <summary>
    /// Class <c>LicenseUtils</c> checks the form of a licence key: not empty, letters and digits only.
    /// </summary>
    public static class LicenseUtils {
        public static bool IsValidLicenseKey(string key) {
            return !string.IsNullOrEmpty(key) && key.All(char.IsLetterOrDigit);
        }
    }
}
