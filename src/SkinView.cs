using strange.extensions.mediation.impl;

public class SkinView : View {
    public SkinItem[] items;
}
