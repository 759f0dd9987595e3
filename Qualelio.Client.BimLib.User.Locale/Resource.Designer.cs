namespace Qualelio.Client.BimLib.User.Locale {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Qualelio.Client.BimLib.User.Locale.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на руб..
        /// </summary>
        public static string app_label_currency_rub {
            get {
                return ResourceManager.GetString("app.label.currency.rub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Классификатор.
        /// </summary>
        public static string app_label_filter_classifier_title {
            get {
                return ResourceManager.GetString("app.label.filter.classifier.title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на от.
        /// </summary>
        public static string app_label_filter_filterRange_from {
            get {
                return ResourceManager.GetString("app.label.filter.filterRange.from", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на до.
        /// </summary>
        public static string app_label_filter_filterRange_to {
            get {
                return ResourceManager.GetString("app.label.filter.filterRange.to", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цена.
        /// </summary>
        public static string app_label_filter_price_title {
            get {
                return ResourceManager.GetString("app.label.filter.price.title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение к серверу....
        /// </summary>
        public static string app_label_login_busyContent {
            get {
                return ResourceManager.GetString("app.label.login.busyContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход.
        /// </summary>
        public static string app_label_login_doLogIn {
            get {
                return ResourceManager.GetString("app.label.login.doLogIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        public static string app_label_login_error {
            get {
                return ResourceManager.GetString("app.label.login.error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя пользователя.
        /// </summary>
        public static string app_label_login_login {
            get {
                return ResourceManager.GetString("app.label.login.login", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход.
        /// </summary>
        public static string app_label_login_ok {
            get {
                return ResourceManager.GetString("app.label.login.ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль.
        /// </summary>
        public static string app_label_login_password {
            get {
                return ResourceManager.GetString("app.label.login.password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать вход средствами ОС..
        /// </summary>
        public static string app_label_login_useWindowsLogin {
            get {
                return ResourceManager.GetString("app.label.login.useWindowsLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь.
        /// </summary>
        public static string app_label_ribbon_tab_panel_user {
            get {
                return ResourceManager.GetString("app.label.ribbon.tab.panel.user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применить.
        /// </summary>
        public static string app_label_window_apply {
            get {
                return ResourceManager.GetString("app.label.window.apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена.
        /// </summary>
        public static string app_label_window_cancel {
            get {
                return ResourceManager.GetString("app.label.window.cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы.
        /// </summary>
        public static string app_label_window_files {
            get {
                return ResourceManager.GetString("app.label.window.files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор файла.
        /// </summary>
        public static string app_label_window_header {
            get {
                return ResourceManager.GetString("app.label.window.header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка изображения....
        /// </summary>
        public static string app_label_window_imageIsLoading {
            get {
                return ResourceManager.GetString("app.label.window.imageIsLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импорт.
        /// </summary>
        public static string app_label_window_import {
            get {
                return ResourceManager.GetString("app.label.window.import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка файла....
        /// </summary>
        public static string app_label_window_importingFile {
            get {
                return ResourceManager.GetString("app.label.window.importingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вход.
        /// </summary>
        public static string app_label_window_login_title {
            get {
                return ResourceManager.GetString("app.label.window.login.title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на OK.
        /// </summary>
        public static string app_label_window_ok {
            get {
                return ResourceManager.GetString("app.label.window.ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Импорт.
        /// </summary>
        public static string app_label_window_open {
            get {
                return ResourceManager.GetString("app.label.window.open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры.
        /// </summary>
        public static string app_label_window_option {
            get {
                return ResourceManager.GetString("app.label.window.option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить.
        /// </summary>
        public static string app_label_window_save {
            get {
                return ResourceManager.GetString("app.label.window.save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить как.
        /// </summary>
        public static string app_label_window_saveAs {
            get {
                return ResourceManager.GetString("app.label.window.saveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Искать.
        /// </summary>
        public static string app_label_window_search {
            get {
                return ResourceManager.GetString("app.label.window.search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры доступа к серверу БИМ-Контента.
        /// </summary>
        public static string app_label_window_settings_server_address_group_description {
            get {
                return ResourceManager.GetString("app.label.window.settings.server.address.group.description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер.
        /// </summary>
        public static string app_label_window_settings_server_address_group_header {
            get {
                return ResourceManager.GetString("app.label.window.settings.server.address.group.header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки.
        /// </summary>
        public static string app_label_window_settings_title {
            get {
                return ResourceManager.GetString("app.label.window.settings.title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл.
        /// </summary>
        public static string app_label_window_title {
            get {
                return ResourceManager.GetString("app.label.window.title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего элементов.
        /// </summary>
        public static string app_label_window_totalElements {
            get {
                return ResourceManager.GetString("app.label.window.totalElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры применены. Для работы изменённых параметров требуется
        ///перезапустить Revit..
        /// </summary>
        public static string app_msg_restart_option_apply {
            get {
                return ResourceManager.GetString("app.msg.restart.option.apply", resourceCulture);
            }
        }
    }
}
