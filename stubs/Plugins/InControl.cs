// Stand-in for the InControl plugin: the scripts say `using InControl;` and call nothing there.
namespace InControl { }
