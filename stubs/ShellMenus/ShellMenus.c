/* Stand-in for the parts of the Windows user32 and shell32 libraries that the shell extension (Calbelia.Pen.ShellExtension) and
 * its example host call: popup menus (CreatePopupMenu, InsertMenuItemA, SetMenuItemInfoA,
 * GetMenuItemInfoA, GetMenuItemCount, GetMenuItemID, GetMenuStringA) kept in this process's memory, and
 * DragQueryFileA, which reads a DROPFILES file list; and, for the host's part, CreateFileListDataObject,
 * the data object the shell hands a context menu (GetData gives the file list as CF_HDROP). Mono maps "user32" and "shell32" to this library
 * through the .dll.config files written beside the extension and the example. Also SHGetFolderPath for Calbelia's
 * Core.Environment (Calbelia.dll.config maps its "shell32" here): the common program files folder. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MIIM_STATE   0x01
#define MIIM_ID      0x02
#define MIIM_SUBMENU 0x04
#define MIIM_TYPE    0x10
#define MIIM_STRING  0x40

typedef struct {
	uint32_t cbSize, fMask, fType, fState, wID;
	void *hSubMenu, *hbmpChecked, *hbmpUnchecked;
	uintptr_t dwItemData;
	char *dwTypeData;
	uint32_t cch;
	void *hbmpItem;
} MENUITEMINFOA;

typedef struct { uint32_t id; void *submenu; char *text; } Item;
typedef struct Menu { void *handle; int count; Item items[64]; struct Menu *next; } Menu;

static Menu *menus;

/* The menu of a handle; a handle this library did not make (another toolkit's menu) gets one. */
static Menu *find(void *handle)
{
	Menu *m;
	for (m = menus; m; m = m->next)
		if (m->handle == handle)
			return m;
	m = calloc(1, sizeof(Menu));
	m->handle = handle ? handle : (void *)m;
	m->next = menus;
	menus = m;
	return m;
}

static int position(Menu *m, uint32_t item, int byPosition)
{
	int i;
	if (byPosition)
		return item < (uint32_t)m->count ? (int)item : -1;
	for (i = 0; i < m->count; i++)
		if (m->items[i].id == item)
			return i;
	return -1;
}

static void set(Item *it, const MENUITEMINFOA *info)
{
	if (info->fMask & MIIM_ID)
		it->id = info->wID;
	if (info->fMask & MIIM_SUBMENU)
		it->submenu = info->hSubMenu;
	if ((info->fMask & (MIIM_TYPE | MIIM_STRING)) && info->dwTypeData) {
		free(it->text);
		it->text = strdup(info->dwTypeData);
	}
}

void *CreatePopupMenu(void)
{
	Menu *m = calloc(1, sizeof(Menu));
	m->handle = m;
	m->next = menus;
	menus = m;
	return m;
}

int InsertMenuItemA(void *hMenu, uint32_t item, int byPosition, const MENUITEMINFOA *info)
{
	Menu *m = find(hMenu);
	int at = byPosition ? (int)item : position(m, item, 0);
	if (m->count >= 64)
		return 0;
	if (at < 0 || at > m->count)
		at = m->count;
	memmove(&m->items[at + 1], &m->items[at], (m->count - at) * sizeof(Item));
	memset(&m->items[at], 0, sizeof(Item));
	m->count++;
	set(&m->items[at], info);
	return 1;
}

int SetMenuItemInfoA(void *hMenu, uint32_t item, int byPosition, const MENUITEMINFOA *info)
{
	Menu *m = find(hMenu);
	int at = position(m, item, byPosition);
	if (at < 0 && byPosition && item < 64) {
		/* An item of another toolkit's menu: it exists there, not here yet. */
		while (m->count <= (int)item)
			memset(&m->items[m->count++], 0, sizeof(Item));
		at = (int)item;
	}
	if (at < 0)
		return 0;
	set(&m->items[at], info);
	return 1;
}

int GetMenuItemInfoA(void *hMenu, uint32_t item, int byPosition, MENUITEMINFOA *info)
{
	Menu *m = find(hMenu);
	int at = position(m, item, byPosition);
	if (at < 0)
		return 0;
	if (info->fMask & MIIM_ID)
		info->wID = m->items[at].id;
	if (info->fMask & MIIM_SUBMENU)
		info->hSubMenu = m->items[at].submenu;
	if ((info->fMask & (MIIM_TYPE | MIIM_STRING)) && info->dwTypeData && info->cch) {
		const char *text = m->items[at].text ? m->items[at].text : "";
		strncpy(info->dwTypeData, text, info->cch - 1);
		info->dwTypeData[info->cch - 1] = 0;
		info->cch = (uint32_t)strlen(info->dwTypeData);
	}
	return 1;
}

int GetMenuItemCount(void *hMenu)
{
	return find(hMenu)->count;
}

uint32_t GetMenuItemID(void *hMenu, int pos)
{
	Menu *m = find(hMenu);
	if (pos < 0 || pos >= m->count || m->items[pos].submenu)
		return 0xFFFFFFFF;
	return m->items[pos].id;
}

int GetMenuStringA(void *hMenu, uint32_t item, char *buffer, int size, uint32_t flags)
{
	Menu *m = find(hMenu);
	int at = position(m, item, (flags & 0x400) != 0);
	const char *text;
	if (at < 0)
		return 0;
	text = m->items[at].text ? m->items[at].text : "";
	if (buffer && size > 0) {
		strncpy(buffer, text, size - 1);
		buffer[size - 1] = 0;
		return (int)strlen(buffer);
	}
	return (int)strlen(text);
}

/* DROPFILES: pFiles (offset of the names), a point, fNC, fWide; then the names, each ended by a
 * zero, the list by a second zero. Index 0xFFFFFFFF asks for the count; a null buffer for a length. */
uint32_t DragQueryFileA(void *hDrop, uint32_t index, char *buffer, uint32_t size)
{
	const unsigned char *drop = hDrop;
	uint32_t offset, count = 0;
	int wide;
	if (!drop)
		return 0;
	memcpy(&offset, drop, 4);
	memcpy(&wide, drop + 16, 4);
	if (wide)
		return 0;
	{
		const char *name = (const char *)drop + offset;
		while (*name) {
			if (count == index) {
				uint32_t length = (uint32_t)strlen(name);
				if (!buffer || !size)
					return length;
				strncpy(buffer, name, size - 1);
				buffer[size - 1] = 0;
				return (uint32_t)strlen(buffer);
			}
			name += strlen(name) + 1;
			count++;
		}
	}
	return index == 0xFFFFFFFF ? count : 0;
}

/* The data object of a file list: IUnknown's three methods, then GetData (the fourth). */
typedef struct { uint16_t cfFormat; void *ptd; uint32_t dwAspect; int32_t lindex; uint32_t tymed; } FORMATETC;
typedef struct { uint32_t tymed; void *hGlobal; void *pUnkForRelease; } STGMEDIUM;
typedef struct DataObject { void **vtbl; char *names; size_t length; } DataObject;

static int32_t QueryInterface(DataObject *self, const void *iid, void **object) { *object = self; return 0; }
static uint32_t AddRef(DataObject *self) { return 1; }
static uint32_t Release(DataObject *self) { return 1; }

static int32_t GetData(DataObject *self, const FORMATETC *format, STGMEDIUM *medium)
{
	unsigned char *drop;
	uint32_t offset = 20, zero = 0;
	if (format->cfFormat != 15)
		return (int32_t)0x80040064; /* DV_E_FORMATETC */
	drop = calloc(1, offset + self->length);
	memcpy(drop, &offset, 4);
	memcpy(drop + 16, &zero, 4);
	memcpy(drop + offset, self->names, self->length);
	medium->tymed = 1; /* TYMED_HGLOBAL */
	medium->hGlobal = drop;
	medium->pUnkForRelease = 0;
	return 0;
}

static void *dataObjectMethods[] = { (void *)QueryInterface, (void *)AddRef, (void *)Release, (void *)GetData };

/* names: the file names, each ended by a zero, the list by a second zero. */
void *CreateFileListDataObject(const char *names)
{
	DataObject *object = calloc(1, sizeof(DataObject));
	const char *end = names;
	while (*end)
		end += strlen(end) + 1;
	object->length = (size_t)(end - names) + 1;
	object->names = malloc(object->length);
	memcpy(object->names, names, object->length);
	object->vtbl = dataObjectMethods;
	return object;
}

/* The common program files folder (CSIDL_PROGRAM_FILES_COMMON) is "Common Files" beside this library, where
 * the PHAL stand-in's build puts the PHAL service and its driver; no other folder is known here. */
int32_t SHGetFolderPath(void *owner, int32_t folder, void *token, uint32_t flags, char *path)
{
	Dl_info info;
	const char *slash;
	if ((folder & 0xff) != 0x2b || !dladdr((void *)SHGetFolderPath, &info) || !(slash = strrchr(info.dli_fname, '/')))
		return (int32_t)0x80004005; /* E_FAIL */
	snprintf(path, 256, "%.*sCommon Files", (int)(slash + 1 - info.dli_fname), info.dli_fname);
	return 0;
}
