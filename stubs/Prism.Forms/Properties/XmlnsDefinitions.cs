// Stand-in for Prism (Prism.Forms; not the package itself): the XAML namespace the pages use for Prism.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm", AssemblyName = "Prism.Forms")]
