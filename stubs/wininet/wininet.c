/*
 * Stand-in for the cookie functions of wininet.dll (Windows' WinINet), which Mono on Linux does not
 * have. Caldalix.Suite's BrowserManager hands the session cookie to the embedded browser with
 * InternetSetCookie; this library keeps such cookies in memory, per host, and InternetGetCookie reads
 * them back. Built as libwininet.so, which Mono loads for [DllImport("wininet.dll")].
 * Only the two functions BrowserManager declares.
 */
#include <stdlib.h>
#include <string.h>

typedef struct cookie {
	char *host;
	char *name;
	char *data;
	struct cookie *next;
} cookie;

static cookie *cookies = NULL;

static char *copy(const char *s, size_t n)
{
	char *c = malloc(n + 1);
	memcpy(c, s, n);
	c[n] = '\0';
	return c;
}

/* The host of "scheme://host[:port]/path...", or the whole text when it has no scheme. */
static char *host_of(const char *url)
{
	const char *start = strstr(url, "://");
	size_t n;
	start = start ? start + 3 : url;
	n = strcspn(start, ":/?#");
	return copy(start, n);
}

int InternetSetCookie(const char *url, const char *name, const char *data)
{
	char *host;
	cookie *c;
	if (url == NULL || name == NULL || data == NULL)
		return 0;
	host = host_of(url);
	for (c = cookies; c != NULL; c = c->next) {
		if (strcmp(c->host, host) == 0 && strcmp(c->name, name) == 0) {
			free(host);
			free(c->data);
			c->data = copy(data, strlen(data));
			return 1;
		}
	}
	c = malloc(sizeof(cookie));
	c->host = host;
	c->name = copy(name, strlen(name));
	c->data = copy(data, strlen(data));
	c->next = cookies;
	cookies = c;
	return 1;
}

/* "name=data" of the named cookie, or "name=data; name2=data2" of all the host's cookies. */
int InternetGetCookie(const char *url, const char *name, char *buffer, int *size)
{
	char *host;
	size_t length = 0;
	cookie *c;
	if (url == NULL || size == NULL)
		return 0;
	host = host_of(url);
	for (c = cookies; c != NULL; c = c->next)
		if (strcmp(c->host, host) == 0 && (name == NULL || strcmp(c->name, name) == 0))
			length += (length ? 2 : 0) + strlen(c->name) + 1 + strlen(c->data);
	if (length == 0 || buffer == NULL || (size_t)*size < length + 1) {
		free(host);
		*size = (int)length + 1;
		return length != 0 && buffer == NULL;
	}
	buffer[0] = '\0';
	for (c = cookies; c != NULL; c = c->next) {
		if (strcmp(c->host, host) == 0 && (name == NULL || strcmp(c->name, name) == 0)) {
			if (buffer[0] != '\0')
				strcat(buffer, "; ");
			strcat(buffer, c->name);
			strcat(buffer, "=");
			strcat(buffer, c->data);
		}
	}
	free(host);
	*size = (int)length;
	return 1;
}
