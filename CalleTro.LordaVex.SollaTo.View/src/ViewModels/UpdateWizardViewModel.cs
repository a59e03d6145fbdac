/*
 * Empty view model for an update wizard, holding no state or behavior.
 */
using Caliburn.Micro;

namespace CalleTro.LordaVex.SollaTo.View.ViewModels
{
    public class UpdateWizardViewModel : PropertyChangedBase
    {
        public UpdateWizardViewModel()
        {

        }
    }
}
