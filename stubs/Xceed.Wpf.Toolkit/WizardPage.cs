// Stand-in for the Xceed.Wpf.Toolkit library, which is not served here: our own code, written
// from the calls the View makes.
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// One page of a Wizard: its content, with a Title and Description shown above it. Enter is
    /// raised when the page becomes the wizard's current page.
    /// </summary>
    public class WizardPage : ContentControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(WizardPage), new PropertyMetadata(null, OnWizardStateChanged));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(WizardPage), new PropertyMetadata(null, OnWizardStateChanged));

        /// <summary>
        /// The page Next goes to; when null, Next goes to the page that follows in the wizard.
        /// </summary>
        public static readonly DependencyProperty NextPageProperty = DependencyProperty.Register(
            "NextPage", typeof(WizardPage), typeof(WizardPage), new PropertyMetadata(null, OnWizardStateChanged));

        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register(
            "CanFinish", typeof(bool), typeof(WizardPage), new PropertyMetadata(false, OnWizardStateChanged));

        public static readonly DependencyProperty CanCancelProperty = DependencyProperty.Register(
            "CanCancel", typeof(bool), typeof(WizardPage), new PropertyMetadata(true, OnWizardStateChanged));

        public static readonly DependencyProperty CanSelectNextPageProperty = DependencyProperty.Register(
            "CanSelectNextPage", typeof(bool), typeof(WizardPage), new PropertyMetadata(true, OnWizardStateChanged));

        public static readonly DependencyProperty CanSelectPreviousPageProperty = DependencyProperty.Register(
            "CanSelectPreviousPage", typeof(bool), typeof(WizardPage), new PropertyMetadata(true, OnWizardStateChanged));

        public static readonly RoutedEvent EnterEvent = EventManager.RegisterRoutedEvent(
            "Enter", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WizardPage));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public WizardPage NextPage
        {
            get { return (WizardPage)GetValue(NextPageProperty); }
            set { SetValue(NextPageProperty, value); }
        }

        public bool CanFinish
        {
            get { return (bool)GetValue(CanFinishProperty); }
            set { SetValue(CanFinishProperty, value); }
        }

        public bool CanCancel
        {
            get { return (bool)GetValue(CanCancelProperty); }
            set { SetValue(CanCancelProperty, value); }
        }

        public bool CanSelectNextPage
        {
            get { return (bool)GetValue(CanSelectNextPageProperty); }
            set { SetValue(CanSelectNextPageProperty, value); }
        }

        public bool CanSelectPreviousPage
        {
            get { return (bool)GetValue(CanSelectPreviousPageProperty); }
            set { SetValue(CanSelectPreviousPageProperty, value); }
        }

        public event RoutedEventHandler Enter
        {
            add { AddHandler(EnterEvent, value); }
            remove { RemoveHandler(EnterEvent, value); }
        }

        /// <summary>
        /// The wizard shows the current page's texts and buttons, so it is told of every change.
        /// </summary>
        private static void OnWizardStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wizard = ((WizardPage)d).Parent as Wizard;
            if (wizard != null)
            {
                wizard.UpdateState();
            }
        }
    }
}
