namespace GenUtil.Util.OO;

/// <summary>The absoluteposition enum type</summary>
public enum AHAbsolutePosition {
    /// <summary>The constant</summary>
    Absolute = 1
}

/// <summary>The control type enum type</summary>
public enum AHControlType {
    /// <summary>The lebel</summary>
    Lebel = 1
}

/// <summary>The font enum type</summary>
public enum AHFont {
    /// <summary>The arial</summary>
    Arial = 1
}

/// <summary>The FontStyle enum type</summary>
public enum AHFontStyle {
    /// <summary>The italic</summary>
    Italic = 1,

    /// <summary>@null enum</summary>
    Null = 0
}

/// <summary>The FontWeight enum type</summary>
public enum AHFontWeight {
    /// <summary>The bold</summary>
    Bold = 1,

    /// <summary>The null</summary>
    Null = 0
}

/// <summary>The overflow enum type</summary>
public enum AHOverflow {
    /// <summary>The condense</summary>
    Condense = 1
}

/// <summary>The text align enum type</summary>
public enum AHTextAlign {
    /// <summary>The start</summary>
    Start = 1,

    /// <summary>The end</summary>
    End = 2,

    /// <summary>The base</summary>
    Base = 3
}
