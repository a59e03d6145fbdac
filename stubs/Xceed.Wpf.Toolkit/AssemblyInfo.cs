// Stand-in for the Xceed.Wpf.Toolkit library, which is not served here: our own code, written
// from the calls the View makes.
using System.Windows.Markup;

// Lets XAML reach the Wizard and WizardPage through the toolkit's namespace URI.
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]
