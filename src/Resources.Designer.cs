namespace NoteCrypto {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NoteCrypto.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка в процессе проверки заметки..
        /// </summary>
        internal static string CHECK_COMMON_ERROR {
            get {
                return ResourceManager.GetString("CHECK_COMMON_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Токен для MD5-хэша отличается более чем 100 символов..
        /// </summary>
        internal static string CHECK_FIRST_TOKEN_TOOLONG {
            get {
                return ResourceManager.GetString("CHECK_FIRST_TOKEN_TOOLONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат заметки. Наблюдается несоответствие количества токенов..
        /// </summary>
        internal static string CHECK_FORMAT_ERROR {
            get {
                return ResourceManager.GetString("CHECK_FORMAT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина MD5-хэша отлична от 32..
        /// </summary>
        internal static string CHECK_HASH_LENGHT_WRONG {
            get {
                return ResourceManager.GetString("CHECK_HASH_LENGHT_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на MD5-хэш содержит недопустимые символы. Допускается только [a-f,0-9]+..
        /// </summary>
        internal static string CHECK_HASH_VALUE_WRONG {
            get {
                return ResourceManager.GetString("CHECK_HASH_VALUE_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Токен шифровки отличается более чем 5000000 символов..
        /// </summary>
        internal static string CHECK_SECOND_TOKEN_TOOLONG {
            get {
                return ResourceManager.GetString("CHECK_SECOND_TOKEN_TOOLONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заметка не содержит требуемых токенов..
        /// </summary>
        internal static string CHECK_TOKEN_NOTFOUND {
            get {
                return ResourceManager.GetString("CHECK_TOKEN_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при преобразовании массива байт в шестнадцатеричное представление..
        /// </summary>
        internal static string ERROR_BYTESTOHEX_COMMON {
            get {
                return ResourceManager.GetString("ERROR_BYTESTOHEX_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан массив байт для преобразования в шестнадцатеричное представление..
        /// </summary>
        internal static string ERROR_BYTESTOHEX_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_BYTESTOHEX_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при преобразовании строки из BASE64..
        /// </summary>
        internal static string ERROR_DECRYPT_BASE64 {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_BASE64", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан шифротекст..
        /// </summary>
        internal static string ERROR_DECRYPT_CIPHER_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_CIPHER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при расшифрации данных. \nОшибка: {1}.
        /// </summary>
        internal static string ERROR_DECRYPT_COMMON {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан файл шифровки..
        /// </summary>
        internal static string ERROR_DECRYPT_FILE_CIPHER_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_FILE_CIPHER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл {1} не найден..
        /// </summary>
        internal static string ERROR_DECRYPT_FILE_CIPHER_NOTEXISTS {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_FILE_CIPHER_NOTEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл шифровки должен иметь расширение {1}..
        /// </summary>
        internal static string ERROR_DECRYPT_FILE_CIPHER_WRONGEXT {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_FILE_CIPHER_WRONGEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при дешифрации файла :
        ///{1}.
        /// </summary>
        internal static string ERROR_DECRYPT_FILE_COMMON {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_FILE_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан файл шифротекста..
        /// </summary>
        internal static string ERROR_DECRYPT_FILE_PLAIN_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_FILE_PLAIN_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указана заметка для расшифровки..
        /// </summary>
        internal static string ERROR_DECRYPT_NOTE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_NOTE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат заметки или вид алгоритма расшифровки..
        /// </summary>
        internal static string ERROR_DECRYPT_NOTE_FORMAT {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_NOTE_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на MD5-хэш заметки не совпадает с вычисленным: повреждение данных или неверный пароль..
        /// </summary>
        internal static string ERROR_DECRYPT_NOTE_INTEGRITY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_NOTE_INTEGRITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль для расшифровки больше, чем 1000 символов..
        /// </summary>
        internal static string ERROR_DECRYPT_PSW_BIG {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_PSW_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан пароль для расшифровки..
        /// </summary>
        internal static string ERROR_DECRYPT_PSW_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_PSW_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль для расшифровки меньше, чем 8 символов..
        /// </summary>
        internal static string ERROR_DECRYPT_PSW_SMALL {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT_PSW_SMALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при зашифровании текста. \nОшибка: {1}.
        /// </summary>
        internal static string ERROR_ENCRYPT_COMMON {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан файл шифровки..
        /// </summary>
        internal static string ERROR_ENCRYPT_FILE_CIPHER_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_FILE_CIPHER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при виифрации файла : 
        ///{1}..
        /// </summary>
        internal static string ERROR_ENCRYPT_FILE_COMMON {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_FILE_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан файл с исходным текстом..
        /// </summary>
        internal static string ERROR_ENCRYPT_FILE_PLAIN_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_FILE_PLAIN_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл {1} не найден..
        /// </summary>
        internal static string ERROR_ENCRYPT_FILE_PLAIN_NOTEXISTS {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_FILE_PLAIN_NOTEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер {2} файла {1} превышает максимально допустимый {3}..
        /// </summary>
        internal static string ERROR_ENCRYPT_FILE_PLAIN_TOOLARGE {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_FILE_PLAIN_TOOLARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указана заметка для шифрования..
        /// </summary>
        internal static string ERROR_ENCRYPT_NOTE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_NOTE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан текст для шифрования..
        /// </summary>
        internal static string ERROR_ENCRYPT_PLAIN_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_PLAIN_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль для шифрования больше, чем 1000 символов..
        /// </summary>
        internal static string ERROR_ENCRYPT_PSW_BIG {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_PSW_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан пароль для зашифрования..
        /// </summary>
        internal static string ERROR_ENCRYPT_PSW_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_PSW_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль для зашифрования меньше, чем 8 символов..
        /// </summary>
        internal static string ERROR_ENCRYPT_PSW_SMALL {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_PSW_SMALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неподдерживаемая версия схемы шифрования..
        /// </summary>
        internal static string ERROR_ENCRYPT_SCHEMA {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT_SCHEMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки при вычислении хэша данных..
        /// </summary>
        internal static string ERROR_HASH_DATA_COMMON {
            get {
                return ResourceManager.GetString("ERROR_HASH_DATA_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан массив байт данных для вычисления его хэша..
        /// </summary>
        internal static string ERROR_HASH_DATA_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_HASH_DATA_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки при вычислении хэша файла : \nОшибка: {1}..
        /// </summary>
        internal static string ERROR_HASH_FILE_COMMON {
            get {
                return ResourceManager.GetString("ERROR_HASH_FILE_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан файл для вычисления его хэша..
        /// </summary>
        internal static string ERROR_HASH_FILE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_HASH_FILE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл {1} не найден..
        /// </summary>
        internal static string ERROR_HASH_FILE_NOTEXISTS {
            get {
                return ResourceManager.GetString("ERROR_HASH_FILE_NOTEXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибки при вычислении хэша текста..
        /// </summary>
        internal static string ERROR_HASH_TEXT_COMMON {
            get {
                return ResourceManager.GetString("ERROR_HASH_TEXT_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан текст для вычисления его хэша..
        /// </summary>
        internal static string ERROR_HASH_TEXT_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_HASH_TEXT_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при преобразовании из шестнадцатеричного представления в массив байт..
        /// </summary>
        internal static string ERROR_HEXTOBYTES_COMMON {
            get {
                return ResourceManager.GetString("ERROR_HEXTOBYTES_COMMON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указана строка шестнадцатеричного представления массива байт для преобразования..
        /// </summary>
        internal static string ERROR_HEXTOBYTES_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_HEXTOBYTES_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ENC.
        /// </summary>
        internal static string EXT_CIPHER {
            get {
                return ResourceManager.GetString("EXT_CIPHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на \**\.
        /// </summary>
        internal static string SEPARATOR {
            get {
                return ResourceManager.GetString("SEPARATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на \*(.*?)\*.
        /// </summary>
        internal static string TOKEN {
            get {
                return ResourceManager.GetString("TOKEN", resourceCulture);
            }
        }
    }
}
