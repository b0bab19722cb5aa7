using UnityEngine;

/// <summary>
/// These classes are empty; nothing in this file gives them members.
/// </summary>
public class AnzhiInterface {
}

public class BaiduInterface {
}

public class CWInterface {
}

public class DianjinInterface {
}

public class DownjoyInterface {
}

public class DuoKuInterface {
}

public class GfanInterface {
}

public class WandoujiaInterface {
}

public class XiaoMiInterface {
}
