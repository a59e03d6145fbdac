/*
 * Base for channel, and possibly other, unit view models, handling the unit's name. Names pass
 * through NameValidator before being stored. ResetNameCommand restores the default name, and both
 * paths refresh HasCustomName.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Core.Resources;
    using Core.Settings;
    using GalaSoft.MvvmLight.CommandWpf;

    public class UnitViewModel : PropertyChangedBase
    {
        private readonly Unit unit;

        protected UnitViewModel(Unit unit)
        {
            this.unit = unit;

            ResetNameCommand = new RelayCommand(ResetName);
        }

        public string Name
        {
            get { return unit.Name; }
            set
            {
                // The validated result, not the typed text, is stored.
                unit.Name = NameValidator.Validate(value);
                // The notice appears only when the validator changed the text and the unit still
                // has a custom name afterwards.
                if (HasCustomName && !unit.Name.Equals(value) )
                {
                    MessageBox.Show(Application.Current.MainWindow, Translations.IllegalNameMessage,
                                    Translations.IllegalCharacter, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                NotifyOfPropertyChange("Name");
                // HasCustomName is computed from the model, so it must be raised whenever the name
                // may have changed.
                NotifyOfPropertyChange(() => HasCustomName);
            }
        }

        public bool HasCustomName
        {
            get { return !unit.HasDefaultName; }
        }

        public ICommand ResetNameCommand { get; private set; }

        private void ResetName()
        {
            unit.ResetToDefaultName();
            NotifyOfPropertyChange(() => Name);
            NotifyOfPropertyChange(() => HasCustomName);
        }
    }
}
