/*
 * Stand-in for Windows' kernel32!GetPrivateProfileString, which IniReader calls through
 * DllImport("kernel32"). Built into libkernel32.so next to the app by the project file on Linux.
 * Reads the value of a key in a section of an INI file; section and key names match without
 * regard to case, as on Windows, and the value is trimmed of blanks and one pair of quotes.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *text)
{
    char *end;
    while (isspace((unsigned char)*text))
        text++;
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

static int copy_value(const char *value, char *ret_val, int size)
{
    int length;
    if (ret_val == NULL || size <= 0)
        return 0;
    length = (int)strlen(value);
    if (length > size - 1)
        length = size - 1;
    memcpy(ret_val, value, (size_t)length);
    ret_val[length] = '\0';
    return length;
}

int GetPrivateProfileString(const char *section, const char *key, const char *default_value,
                            char *ret_val, int size, const char *file_path)
{
    char line[4096];
    int in_section = 0;
    FILE *file;

    if (default_value == NULL)
        default_value = "";
    if (section == NULL || key == NULL || file_path == NULL || (file = fopen(file_path, "r")) == NULL)
        return copy_value(default_value, ret_val, size);

    while (fgets(line, sizeof line, file) != NULL)
    {
        char *text = trim(line);
        char *equals;
        if (*text == ';' || *text == '#' || *text == '\0')
            continue;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close != NULL)
                *close = '\0';
            in_section = strcasecmp(trim(text + 1), section) == 0;
            continue;
        }
        if (!in_section || (equals = strchr(text, '=')) == NULL)
            continue;
        *equals = '\0';
        if (strcasecmp(trim(text), key) == 0)
        {
            char *value = trim(equals + 1);
            size_t length = strlen(value);
            if (length >= 2 && (value[0] == '"' || value[0] == '\'') && value[length - 1] == value[0])
            {
                value[length - 1] = '\0';
                value++;
            }
            fclose(file);
            return copy_value(value, ret_val, size);
        }
    }
    fclose(file);
    return copy_value(default_value, ret_val, size);
}
