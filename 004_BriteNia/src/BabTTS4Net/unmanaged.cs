using BriteNia.BabTTSNet;

namespace BriteNia.BabTTS4Net
{
    /// <summary>
    /// The same two callback shapes are declared in both namespaces; they are distinct types, so a
    /// delegate from one cannot be passed where the other is expected.
    /// </summary>
    internal unsafe delegate int delImportCallback(void* inst, uint msg,
        uint w, int l);
    internal delegate int delCallback(uint inst, uint msg, uint w, int l);
}

namespace BriteNia.BabTTSNet
{
    /// <summary>
    /// Takes the instance as a 32-bit uint, while the import form takes a pointer that widens on
    /// 64-bit processes.
    /// </summary>
    internal delegate int delCallback(uint inst, uint msg, uint w, int l);
    internal unsafe delegate int delImportCallback(void* inst, uint msg,
        uint w, int l);
}
