using strange.extensions.context.impl;

public class ApplicationRoot : ContextView {
    void Awake() {
        context = new ApplicationContext(this);
    }
}
