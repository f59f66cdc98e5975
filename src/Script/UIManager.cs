//UI面板类型 全屏 弹窗
public enum UIPanelType{Full,PopUp}
//所有UI面板类型
public enum UIPanelName { Start,Collection, Shop,System,Reset,Game,Ads}
