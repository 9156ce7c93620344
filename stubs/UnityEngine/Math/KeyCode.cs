// Stand-in for UnityEngine.KeyCode: key codes with the engine's numbering (the keys the game and host use).

namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace = 8,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        I = 105,
        J = 106,
        K = 107,
        M = 109,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        W = 119,
        X = 120,
        Y = 121,
        RightArrow = 275,
        LeftArrow = 276,
        PageUp = 280,
        PageDown = 281,
        LeftControl = 306
    }
}
