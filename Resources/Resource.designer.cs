namespace Phobia
{
    public class Resource
    {
        public class Id
        {
            public const int a1 = 0x7f020000;
            public const int a2 = 0x7f020001;
            public const int a3 = 0x7f020002;
            public const int list = 0x7f020003;
        }

        public class Layout
        {
            public const int activity_image = 0x7f030000;
            public const int activity_main = 0x7f030001;
        }

        public class String
        {
            public const int app_name = 0x7f040000;
        }
    }
}
