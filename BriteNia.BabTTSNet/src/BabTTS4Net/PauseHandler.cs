/*
 * Delegate for a callback that takes no arguments and returns an int to its invoker.
 */
namespace BriteNia.BabTTS4Net
{
    public delegate int PauseHandler();
}
