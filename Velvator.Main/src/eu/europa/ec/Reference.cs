namespace Velvator.eu.europa.ec {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void validateEORICompletedEventHandler(object sender, validateEORICompletedEventArgs e);
}
